/*
 * Draws the clash-mode bracket screen and routes its buttons. Start sets the menu state and game
 * mode, loads saved progress from ClashConstants and builds two 16-entry id tables whose entry 0
 * comes from the player's selections. It then draws the bracket stage by stage: the 16 slots
 * always, then 8, 4 and 2 slots as matchNumber reaches 1, 2 and 3. Each stage sets sprites named
 * "w_" plus an id, sets ControllerScript's opponent fields and saves progress. Once matchNumber
 * reaches totalMatches, Start shows the winner and removes the next button.
 */
using System.Collections;
using UnityEngine;

public class ClashModeMenuListener : MonoBehaviour
{
    /// <summary>
    /// Each slot object needs at least two children with a UISprite: child 0 shows the
    /// primaryPlayers id and child 1 the secondaryPlayers id. The stage methods index S16 up to 15,
    /// qualifiers up to 7, semiFinalist up to 3 and Finalist up to 1.
    /// </summary>
    public GameObject[] S16;
    public GameObject[] qualifiers;
    public GameObject[] semiFinalist;
    public GameObject[] Finalist;
    public GameObject Winner;

    public UILabel WinnerLabel;
    private string opponentTeam;
    public GameObject nextBtn;

    /// <summary>
    /// Filled in Start before any stage method runs. Every stage method reads these tables, so
    /// calling one earlier would throw NullReferenceException.
    /// </summary>
    private int[] primaryPlayers = null;
    private int[] secondaryPlayers = null;
    private GameObject headerMenu;

    /// <summary>
    /// Indices into the 16-entry tables for the eight quarter-final slots. For example,
    /// qualifiers[3] uses index 6, which shows "w_15" and "w_4". Slot 0 is always overwritten
    /// afterwards.
    /// </summary>
    private int[] randomTop8Array1 = { 0, 2, 5, 6, 9, 10, 13, 14 };
    /// <summary>
    /// Indices for the four semifinal slots. For example, semiFinalist[2] uses index 9, which shows
    /// "w_18" and "w_1".
    /// </summary>
    private int[] randomTop4Array1 = { 0, 6, 9, 14 };

    
    void Start ()
    {
        // If no object carries the "Headermenu" tag, this returns null and the next line throws.
        // The header stays hidden while this screen is shown and is re-enabled by each way of
        // leaving it.
        headerMenu = GameObject.FindGameObjectWithTag("Headermenu");
        headerMenu.SetActive(false);
        MenuManager.state = MenuManager.MenuState.CLASH_MENU;
        GameConstants.mode = GameConstants.GameMode.CLASHMODE;
        ClashConstants.clashLoadtournamentStaticVariablesValue();

        // Entry 0 of each table is the player's own pair, and entries 1 to 15 are fixed ids. Entry
        // 1 (10 and 9) is the first opponent and entry 14 (6 and 14) the other finalist.
        this.secondaryPlayers = new int[] { GameConstants.GetSelectedPlayer(), 9, 8, 7, 6, 5, 4, 3, 2, 1, 10, 11, 12, 13, 14, 15 };
        this.primaryPlayers = new int[] { GameConstants.GetSecondaryPlayer(), 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 9, 8, 7, 6, 5 };
        this.super16();
        Debug.Log ( ClashConstants.matchNumber);
        
        // The stages add up: for example, with matchNumber 2 the screen draws the 16, 8 and 4 slot
        // rounds, but not the final.
        if (ClashConstants.matchNumber >= 1) 
        {
            this.super8();
        }
        
        if (ClashConstants.matchNumber >= 2) 
        {
            this.super4();
        }
        
        if (ClashConstants.matchNumber >= 3) 
        {
            this.finalContender();
        }
        
        
// When GameConstants.wcknockoutMatch is 0, the winner flag is forced to true and stored through
// GameConstants before the clash state is read again.
GameConstants.wcLoadWinningTeam ();
		if (GameConstants.wcknockoutMatch == 0) {
			ClashConstants.lastMatchWinbyMe = true;
			GameConstants.wcSaveWinningTeam ();
		}
        ControllerScript.team1 = GameConstants.mySelectedTeam;
        // This reload sets lastMatchWinbyMe again from the stored "ClashWinner" value, so the
        // checks below use the saved flag and not the value assigned just above.
        ClashConstants.clashLoadtournamentStaticVariablesValue();

        // With totalMatches at 4, the fourth recorded result ends the tournament. The winner shows
        // the player's pair after a win and entry 14 ("w_6", "w_14") after a loss.
        if ( ClashConstants.matchNumber >= ClashConstants.totalMatches) 
        {
            if (ClashConstants.lastMatchWinbyMe) 
            {
                this.Winner.transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[0];
                this.Winner.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[0];
            }
            else
            {
                this.Winner.transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[14];
                this.Winner.transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[14];
            }
            
            if (ClashConstants.lastMatchWinbyMe) 
            {
                this.WinnerLabel.text = "YOU";
            }
            else
            {
                this.WinnerLabel.text = "AI";
            }
            
            // Without the next button, only Back is left. Back sees matchNumber at or above
            // totalMatches and resets the tournament.
            UnityEngine.Object.Destroy(this.nextBtn);
            this.Winner.transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.white;
            this.Winner.transform.GetChild(1).gameObject.GetComponent<UISprite>().color = Color.white;
        }
    }

    void Update ()
    {
    }

    void OnDestroy ()
    {
        // A menu left by Back while its alert handler is still subscribed takes it off here.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
    }

    /// <summary>
    /// Draws all 16 entries straight from the tables and makes entry 1 the opponent.
    /// </summary>
    private void super16()
    {
        // Each stage reloads and then saves. The save writes matchNumber and the winner flag back
        // as they were loaded and sets clashTournamentSave to 1.
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        
        if (ClashConstants.clashPlayingTeams == null) 
        {
            ClashConstants.clashPlayingTeams = new ArrayList();
        }

        // The first index goes straight into both tables, so slot 5, for example, shows "w_14" and
        // "w_5".
        for (int index = 0; index < 16; index++) 
        {
            this.S16[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[index];
            this.S16[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[index];
            this.S16[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.white;
            this.S16[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().color = Color.white;
        }
        
        ControllerScript.team2 = this.primaryPlayers[1];
        ControllerScript.secTeam2 = this.secondaryPlayers[1];

        ClashConstants.clashSavetournamentStaticVariablesValue ();
    }

    private void super8()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        
        if (ClashConstants.clashQuarterFinalTeams == null) {
        }
        
        // Slot 0 is rewritten on every pass. After a win it ends up showing entry 0, the player,
        // and after a loss entry 1, the first opponent.
        for (int index = 0; index < 8; index++) 
        {
            this.qualifiers[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[this.randomTop8Array1[index]];
            this.qualifiers[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[this.randomTop8Array1[index]];
            this.qualifiers[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.white;
            this.qualifiers[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().color = Color.white;
            
            if (ClashConstants.lastMatchWinbyMe) 
            {
                this.qualifiers[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[0];
                this.qualifiers[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[0];
            }
            else
            {
                this.qualifiers[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[1];
                this.qualifiers[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[1];
            }

            // randomTop8Array1[1] is 2, so the quarter-final opponent is ids 11 and 8.
            ControllerScript.team2 = this.primaryPlayers[this.randomTop8Array1[1]];
            ControllerScript.secTeam2 = this.secondaryPlayers[this.randomTop8Array1[1]];
        }

        ClashConstants.clashSavetournamentStaticVariablesValue ();
    }

    private void super4()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        
        if (ClashConstants.clashSFTeams == null) {
        }
        
        for (int index = 0; index < 4; index++) 
        {
            // Slot 0 is overwritten the same way as in super8: entry 0 after a win, entry 1 after
            // a loss.
            this.semiFinalist[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[this.randomTop4Array1[index]];
            this.semiFinalist[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[this.randomTop4Array1[index]];
            this.semiFinalist[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.white;
            this.semiFinalist[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().color = Color.white;
            
            if (ClashConstants.lastMatchWinbyMe) 
            {
                this.semiFinalist[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[0];
                this.semiFinalist[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[0];
            }
            else
            {
                this.semiFinalist[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[1];
                this.semiFinalist[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[1];
            }
        }

        // The next opponent is slot randomTop4Array1[1], which is 6.
        ControllerScript.team2 = this.primaryPlayers[this.randomTop4Array1[1]];
        ControllerScript.secTeam2 = this.secondaryPlayers[this.randomTop4Array1[1]];

        ClashConstants.clashSavetournamentStaticVariablesValue ();
    }

    private void finalContender()
    {
        ClashConstants.clashLoadtournamentStaticVariablesValue();
        
        if (ClashConstants.clashFinalTeams == null) {
        }
        
        for (int index = 0; index < 2; index++) 
        {
            // Both final slots first get entry 14. Slot 0 is then replaced by entry 0 or entry 1
            // depending on lastMatchWinbyMe, and entry 14 is also the final opponent.
            this.Finalist[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[14];
            this.Finalist[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[14];
            this.Finalist[index].transform.GetChild(0).gameObject.GetComponent<UISprite>().color = Color.white;
            this.Finalist[index].transform.GetChild(1).gameObject.GetComponent<UISprite>().color = Color.white;
            
            if (ClashConstants.lastMatchWinbyMe) 
            {
                this.Finalist[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[0];
                this.Finalist[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[0];
            }
            else
            {
                this.Finalist[0].transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.primaryPlayers[1];
                this.Finalist[0].transform.GetChild(1).gameObject.GetComponent<UISprite>().spriteName = "w_" + this.secondaryPlayers[1];
            }
        }

        ControllerScript.team2 = this.primaryPlayers[14];
        ControllerScript.secTeam2 = this.secondaryPlayers[14];

        ClashConstants.clashSavetournamentStaticVariablesValue ();
    }

    /// <summary>
    /// The main menu is created before this screen's root is destroyed. Unless the tournament is
    /// finished, the saved match number and winner flag stay in PlayerPrefs for the next visit.
    /// </summary>
    public void backBtn()
    {
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
        headerMenu.SetActive(true);
        Object.Instantiate (Resources.Load ("Menus/MainMenu"));
        
        if (ClashConstants.matchNumber >= ClashConstants.totalMatches) 
        {
            ClashConstants.clashResetTournament();
        }
        
        Object.Destroy(this.transform.root.gameObject);
    }

    /// <summary>
    /// After a win, play continues in the versus menu. After a loss, an alert is shown and nothing
    /// changes until its confirm button is pressed.
    /// </summary>
    public void nextButtonClicked()
    {
        if (ClashConstants.lastMatchWinbyMe) 
		{
			MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
			Object.Instantiate (Resources.Load ("SubMenus/VersusMenu3d"));
            headerMenu.SetActive(true);
            Object.Destroy(this.transform.root.gameObject);
		}
		else 
		{
			// The handler unsubscribes itself once it runs; one left by a closed dialog is taken off first.
			AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogConfirmButtonClicked += new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);

			AlertDialogManager.descriptionText = "you have been knockedout of tournament.Reset tournament and play again.";
			AlertDialogManager.shouldShowCoinWidget = false;
			AlertDialogManager.enableCloseButton = true;
				Object.Instantiate (Resources.Load ("SubMenus/AlertDialog"));
		}
    }

    /// <summary>
    /// Records a win and advances matchNumber in PlayerPrefs. The bracket on screen is drawn only
    /// by Start, so it does not change until the screen is opened again.
    /// </summary>
    public void WinMatch()
    {
        ClashConstants.winClashMatch();
    }

    public void clashResetButton()
    {
        ClashConstants.clashResetTournament();
    }

    /// <summary>
    /// Confirming the knockout alert wipes every clash list and the stored progress, then returns
    /// to the main menu. Destroy takes effect at the end of the frame, so the unsubscribe after it
    /// still runs.
    /// </summary>
    private void AlertDialogConfirmButtonClicked()
    {
        ClashConstants.clashResetTournament();
        headerMenu.SetActive(true);
        Object.Instantiate (Resources.Load ("Menus/MainMenu"));
        Object.Destroy(this.transform.root.gameObject);
        AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent (AlertDialogConfirmButtonClicked);
    }
}
