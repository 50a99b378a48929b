using UnityEngine;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// World Cup twin of ClashGameStorage: one file per list under persistentDataPath, each holding a
/// BinaryFormatter-serialized ArrayList. Loads use ClashGameStorage's binder, so a file holding a
/// type from outside the game throws SerializationException.
/// </summary>
public class GameStorage : MonoBehaviour
{
    public static void wcSave(ArrayList wcTeams)
    {
        save("/wcTeamInfo.dat", wcTeams);
    }

    public static void wcS4Save(ArrayList wcSFTeams)
    {
        save("/wcSFTeamInfo.dat", wcSFTeams);
    }

    public static void wcFinalSave(ArrayList wcFinalTeams)
    {
        save("/wcFinalTeamInfo.dat", wcFinalTeams);
    }

    public static void wcLoad()
    {
        GameConstants.wcPlayingTeams = load("/wcTeamInfo.dat", GameConstants.wcPlayingTeams);
    }

    public static void wcSFLoad()
    {
        GameConstants.wcSFTeams = load("/wcSFTeamInfo.dat", GameConstants.wcSFTeams);
    }

    public static void wcFinalLoad()
    {
        GameConstants.wcFinalTeams = load("/wcFinalTeamInfo.dat", GameConstants.wcFinalTeams);
    }

    static void save(string fileName, ArrayList teams)
    {
        using (FileStream file = File.Create(Application.persistentDataPath + fileName))
        {
            new BinaryFormatter().Serialize(file, teams);
        }
    }

    /// <summary>
    /// Without a saved file the list given is kept.
    /// </summary>
    static ArrayList load(string fileName, ArrayList teams)
    {
        if (!File.Exists(Application.persistentDataPath + fileName))
        {
            return teams;
        }
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new ClashGameStorage.ClashSaveBinder();
        using (FileStream file = File.Open(Application.persistentDataPath + fileName, FileMode.Open))
        {
            return (ArrayList)bf.Deserialize(file);
        }
    }
}
