using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the pair of teams of the next match, names fighters and flags by number and opens the
/// gameplay and map scenes.
/// </summary>
public class ControllerScript : MonoBehaviour
{
    public static int team1;
    public static int team2;
    public static int secTeam2;
    public static string winningTeam;

    /// <summary>
    /// Fighter names for the numbers 1 to 20.
    /// </summary>
    private static string[] playerNames = { "Ace", "Brick", "Cobra", "Dash", "Echo", "Flint", "Grit", "Hawk", "Iron", "Jolt",
        "Knox", "Lynx", "Moss", "Nash", "Onyx", "Pike", "Quill", "Rook", "Stone", "Titan" };

    /// <summary>
    /// A number above 20 (a map level) wraps round, so level 27 names fighter 7.
    /// </summary>
    public static string getPlayerNameInt(int number)
    {
        return playerNames[(number + 19) % 20];
    }

    /// <summary>
    /// Flag sprite names run from "flag_1" to "flag_30"; other numbers wrap round into that range.
    /// </summary>
    public static string getTeamNameInt(int number)
    {
        return "flag_" + ((number + 29) % 30 + 1);
    }

    public static void LoadGamePlayScene()
    {
        SceneManager.LoadScene("fight");
    }

    public static void loadMapScene()
    {
        SceneManager.LoadScene("map");
    }
}
