/*
 * Saves the clash tournament's team lists to BinaryFormatter files under
 * Application.persistentDataPath, one file per stage, and loads them back into the static
 * ArrayLists of ClashConstants. Each save method creates or overwrites its file and serializes the
 * ArrayList passed in. Each load method does nothing when the file is absent; otherwise it
 * deserializes through ClashSaveBinder and replaces the matching ClashConstants list with the
 * result. The stages pair up as: clashTeamInfo.dat with clashPlayingTeams,
 * clashSuper16TeamInfo.dat with clashQuarterFinalTeams, clashSuper8TeamInfo.dat with clashKOTeams,
 * clashSFTeamInfo.dat with clashSFTeams, and clashfinalTeamInfo.dat with clashFinalTeams.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using CnControls;
using SA.Common.Animation;
using System.Runtime.Serialization;


public class ClashGameStorage : MonoBehaviour
{
    public static GameStorage storage;
    public float health;
    public float experience;

    public void Awake()
    {

    }

    //Store list of clash teams
    public static void clashSave(ArrayList clashTeams)
    {

        // File.Create replaces any earlier clashTeamInfo.dat as soon as it runs, before the new
        // list has been written.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashTeamInfo.dat");
        // Each element of ClashConstants.clashPlayingTeams is cast to tournamentTeam, not each
        // element of the clashTeams argument, and this happens before anything is serialized. An
        // element of another type throws InvalidCastException here.
        for (int i = 0; i < ClashConstants.clashPlayingTeams.Count; i++)
        {
            tournamentTeam team = (tournamentTeam)ClashConstants.clashPlayingTeams[i];
         }

        // BinaryFormatter writes the whole object graph of clashTeams. Every element, and
        // everything an element references, must be [Serializable], or Serialize throws
        // SerializationException. Loading also needs every type in the file to pass
        // ClashSaveBinder.
        bf.Serialize(file, clashTeams);
        file.Close();
    }

    //Method to load saved clash teams
    public static void clashLoad()
    {
        // When no save file exists, ClashConstants.clashPlayingTeams keeps whatever it already
        // held.
        if (File.Exists(Application.persistentDataPath + "/clashTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder is asked to resolve every type name in the stream before any object of
            // that type is created, so an unlisted type stops the whole load.
            bf.Binder = new ClashSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/clashTeamInfo.dat", FileMode.Open);

            // The root object must be an ArrayList, or the cast throws InvalidCastException. On
            // success the static field points at a new list, so any reference still held to the
            // old list no longer follows ClashConstants.
            ClashConstants.clashPlayingTeams = ((ArrayList)bf.Deserialize(file));
            for (int i = 0; i < ClashConstants.clashPlayingTeams.Count; i++)
            {
                tournamentTeam team = (tournamentTeam)ClashConstants.clashPlayingTeams[i];
            }
            file.Close();
        }
    }



    //Store list of clash Super 16 teams
    public static void clashS16Save(ArrayList clashSuper16Teams)
    {
        // Same pattern as clashSave, writing clashSuper16TeamInfo.dat. clashS16Load reads this
        // file back into clashQuarterFinalTeams.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSuper16TeamInfo.dat");
        for (int i = 0; i < ClashConstants.clashQuarterFinalTeams.Count; i++)
        {
            tournamentTeam team = (tournamentTeam)ClashConstants.clashQuarterFinalTeams[i];
        }

        bf.Serialize(file, clashSuper16Teams);
        file.Close();
    }

    //Method to load saved clash Super 16 teams
    public static void clashS16Load()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSuper16TeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ClashSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/clashSuper16TeamInfo.dat", FileMode.Open);

            // The Super 16 file fills clashQuarterFinalTeams, not a list with "16" in its name.
            ClashConstants.clashQuarterFinalTeams = ((ArrayList)bf.Deserialize(file));
            for (int i = 0; i < ClashConstants.clashQuarterFinalTeams.Count; i++)
            {
                tournamentTeam team = (tournamentTeam)ClashConstants.clashQuarterFinalTeams[i];
            }
            file.Close();
        }
    }


    //Store list of clash Super 8 teams
    public static void clashS8Save(ArrayList clashSuper8Teams)
    {
        // Same pattern again, for clashSuper8TeamInfo.dat, which clashS8Load reads into
        // clashKOTeams.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSuper8TeamInfo.dat");
        for (int i = 0; i < ClashConstants.clashKOTeams.Count; i++)
        {
            tournamentTeam team = (tournamentTeam)ClashConstants.clashKOTeams[i];
        }

        bf.Serialize(file, clashSuper8Teams);
        file.Close();
    }

    //Method to load saved clash Super 8 teams
    public static void clashS8Load()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSuper8TeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ClashSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/clashSuper8TeamInfo.dat", FileMode.Open);

            ClashConstants.clashKOTeams = ((ArrayList)bf.Deserialize(file));
            for (int i = 0; i < ClashConstants.clashKOTeams.Count; i++)
            {
                tournamentTeam team = (tournamentTeam)ClashConstants.clashKOTeams[i];
            }
            file.Close();
        }
    }

    //Store list of clash semifinal teams
    public static void clashS4Save(ArrayList clashSFTeams)
    {
        // Writes clashSFTeamInfo.dat. Its reader is named clashSFLoad, not clashS4Load.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashSFTeamInfo.dat");
        for (int i = 0; i < ClashConstants.clashSFTeams.Count; i++)
        {
            tournamentTeam team = (tournamentTeam)ClashConstants.clashSFTeams[i];
        }

        bf.Serialize(file, clashSFTeams);
        file.Close();
    }

    //Method to load saved clash semifinal teams
    public static void clashSFLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/clashSFTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ClashSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/clashSFTeamInfo.dat", FileMode.Open);

            ClashConstants.clashSFTeams = ((ArrayList)bf.Deserialize(file));
            for (int i = 0; i < ClashConstants.clashSFTeams.Count; i++)
            {
                tournamentTeam team = (tournamentTeam)ClashConstants.clashSFTeams[i];
            }
            file.Close();
        }
    }

    //Store list of clash final teams
    public static void clashFinalSave(ArrayList clashFinalTeams)
    {
        // This file name starts with a lowercase "clashfinal". Some platforms treat file names
        // case-sensitively, so the save and the load must keep exactly the same spelling, as both
        // do now.
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/clashfinalTeamInfo.dat");
        for (int i = 0; i < ClashConstants.clashFinalTeams.Count; i++)
        {
            tournamentTeam team = (tournamentTeam)ClashConstants.clashFinalTeams[i];
        }

        bf.Serialize(file, clashFinalTeams);
        file.Close();
    }

    //Method to load saved clash final teams
    public static void clashFinalLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/clashfinalTeamInfo.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ClashSaveBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/clashfinalTeamInfo.dat", FileMode.Open);

            ClashConstants.clashFinalTeams = ((ArrayList)bf.Deserialize(file));
            for (int i = 0; i < ClashConstants.clashFinalTeams.Count; i++)
            {
                tournamentTeam team = (tournamentTeam)ClashConstants.clashFinalTeams[i];
            }
            file.Close();
        }
    }

    //Only lets saved team lists bring back the game's own types and plain values
    internal sealed class ClashSaveBinder : SerializationBinder
    {
        /// <summary>
        /// Types defined in the same assembly as ClashGameStorage are always allowed, which is what
        /// lets the game's own saved classes come back.
        /// </summary>
        private static readonly System.Reflection.Assembly gameAssembly = typeof(ClashGameStorage).Assembly;

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the name "typeName, assemblyName" cannot be resolved.
            // Both an unresolvable type and a disallowed one end the load with
            // SerializationException.
            System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Unexpected type in clash save file: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(System.Type type)
        {
            // An array is judged by its element type. For example, int[][] is checked as int[] and
            // then int, which passes as a primitive.
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                System.Type definition = type.GetGenericTypeDefinition();
                // A generic type passes only if its definition comes from the assembly and
                // namespace of List<>, or from the game assembly, and every type argument also
                // passes. So List<string> is allowed, while Lazy<int> fails because its namespace
                // is System.
                bool knownCollection = definition.Assembly == typeof(List<>).Assembly && definition.Namespace == "System.Collections.Generic";
                if (!knownCollection && definition.Assembly != gameAssembly)
                {
                    return false;
                }
                foreach (System.Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            // Non-generic types allowed are the game's own, primitives, string, decimal, DateTime,
            // object and ArrayList itself. Anything else, such as a Hashtable, is refused.
            return type.Assembly == gameAssembly
                || type.IsPrimitive
                || type == typeof(string)
                || type == typeof(decimal)
                || type == typeof(System.DateTime)
                || type == typeof(object)
                || type == typeof(ArrayList);
        }
    }
}
