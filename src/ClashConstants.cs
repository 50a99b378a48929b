using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the tournament state in statics shared by the menu and storage code. matchNumber counts
/// finished matches, from 0 up to 4 (totalMatches).
/// </summary>
public class ClashConstants : MonoBehaviour
{
    /// <summary>
	/// Static variable to get the match number.
	/// </summary>
	
	public static int matchNumber = 0;
	
	/// <summary>
	/// Static variable to get the total matches played.
	/// </summary>
	public static int totalMatches = 4;

	/// <summary>
	/// Static variable to know if won my team.
	/// </summary>
	
	public static bool lastMatchWinbyMe = true;


    /// <summary>
    /// Read from the "clashTournamentSave" preference on load, with 0 when the key is absent. Reset
    /// writes 0 back.
    /// </summary>
    public static int clashTournamentSave ;

   /// <summary>
    /// Arraylist for teams participating in clash.
    /// </summary>
    public static ArrayList clashPlayingTeams = new ArrayList();

    /// <summary>
    /// Arraylist for teams participating for clash  in QuarterFinal.
    /// </summary>
    public static ArrayList clashQuarterFinalTeams = new ArrayList();

    /// <summary>
    /// Arraylist for teams participating for clash  in knockout.
    /// </summary>
    public static ArrayList clashKOTeams = new ArrayList();

    /// <summary>
    /// Arraylist for teams participating for clash  in Semifinal.
    /// </summary>
    public static ArrayList clashSFTeams = new ArrayList();

    /// <summary>
    /// Arraylist for teams participating for clash  in final.
    /// </summary>
    public static ArrayList clashFinalTeams = new ArrayList();
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
	
	
	/// <summary>
	/// Method to save the static variables value for clash mode.
	/// </summary>
	public static void clashSavetournamentStaticVariablesValue(){

		// clashSaveWinningTeam already calls PlayerPrefs.Save, so the final Save only flushes the
		// same keys again.
		PlayerPrefs.SetInt ("clashTournamentSave", 1);
		PlayerPrefs.SetInt ("clashMatchNumber", ClashConstants.matchNumber);
        clashSaveWinningTeam();
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Method to load the static variables value for clash mode.
	/// </summary>
	public static void clashLoadtournamentStaticVariablesValue(){
		clashTournamentSave = PlayerPrefs.GetInt ("clashTournamentSave", 0);
        // Every load empties the in-memory playing-team list. Only ClashGameStorage.clashLoad
        // refills it from disk.
        clashPlayingTeams.Clear();
		// A missing key yields 0, which every caller treats as a fresh tournament.
		ClashConstants.matchNumber = PlayerPrefs.GetInt ("clashMatchNumber", 0);
        if(ClashConstants.IsClashLoadWinningMyTeam())
		{
			ClashConstants.lastMatchWinbyMe = true;
		}
		else
		{
			ClashConstants.lastMatchWinbyMe = false;
		}
	}
	
	/// <summary>
	/// Method for restarting tournament.
	/// </summary>
	public static void clashResetTournament(){
        clashPlayingTeams.Clear();
        clashQuarterFinalTeams.Clear();
        clashKOTeams.Clear();
        clashSFTeams.Clear();
        clashFinalTeams.Clear();
		ClashConstants.matchNumber = 0;
        clashTournamentSave = 0;
        // No Save call here. clashSaveWinningTeam below writes ClashWinner=1 and calls
        // PlayerPrefs.Save, which also persists these zeros.
        PlayerPrefs.SetInt ("clashTournamentSave", 0);
		PlayerPrefs.SetInt ("clashMatchNumber", 0);
		ClashConstants.lastMatchWinbyMe = true;
        clashSaveWinningTeam();
	}
	
	/// <summary>
	/// Method for save winning team.
	/// </summary>
	public static void clashSaveWinningTeam(){
		if(ClashConstants.lastMatchWinbyMe){
            PlayerPrefs.SetInt("ClashWinner", 1);
		}
		else{
            PlayerPrefs.SetInt("ClashWinner", 0);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Method for checking whether my team won or not.
	/// </summary>
	public static bool IsClashLoadWinningMyTeam(){
        // A missing key counts as a win, so a first run starts with lastMatchWinbyMe true.
        return (PlayerPrefs.GetInt("ClashWinner", 1) == 1);
	}
	
	/// <summary>
	/// Method for checking which match we are playing.
	/// </summary>
	public static int totalMatchesPlayed(){
		return PlayerPrefs.GetInt ("clashMatchNumber", 0);
	}
	
	/// <summary>
	/// Method for getting the teams for quater final.
	/// </summary>
	public static void getTop8Teams(){
        if(IsClashLoadWinningMyTeam ()){

        }
	}
	
	/// <summary>
	/// Method for winning the match.
	/// </summary>
	public static void winClashMatch(){
		// Reloading first makes the increment start from the stored number rather than the static.
		// For example, a stored 2 is saved as 3.
		ClashConstants.clashLoadtournamentStaticVariablesValue ();
		ClashConstants.lastMatchWinbyMe = true;
		ClashConstants.clashSaveWinningTeam ();
		ClashConstants.matchNumber++;
		ClashConstants.clashSavetournamentStaticVariablesValue ();
	}
	
	/// <summary>
	/// Method for loosing the match.
	/// </summary>
	public static void looseClashMatch(){
		ClashConstants.clashLoadtournamentStaticVariablesValue ();
		ClashConstants.lastMatchWinbyMe = false;
		ClashConstants.clashSaveWinningTeam ();
		ClashConstants.matchNumber++;
		ClashConstants.clashSavetournamentStaticVariablesValue ();
	}
}
