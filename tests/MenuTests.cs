/*
 * Drives the menu screens through the test host and checks both what they display and what they
 * store: the clash bracket and its alert, clash and World Cup team-list storage, the opponent
 * select screen and the player panel. Each test seeds static fields or saved values, opens a
 * screen with Host.Load, presses its buttons with Host.Run and reads the rendered text from
 * Host.Show. Engine.Restart sits between writing and reading wherever a value must outlive a run.
 * WriteForeignSave plants a binary file holding types the storage classes are expected to reject.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>The menus: clash bracket, team lists, World Cup saves, opponent select, player panel.</summary>
public class MenuTests : TestBase
{
    static string Shown() { return Host.Show(); }

    /// <summary>
    /// Returns the UISprite on the first child of the named bracket slot, which is where each
    /// slot's flag is drawn.
    /// </summary>
    static UISprite Flag(string slot) { return GameObject.Find(slot).transform.GetChild(0).GetComponent<UISprite>(); }

    /// <summary>
    /// Serializes an ArrayList holding a Hashtable to the save path; fileName must start with a
    /// slash because it is appended straight to persistentDataPath.
    /// </summary>
    static void WriteForeignSave(string fileName)
    {
        using (FileStream file = File.Create(Application.persistentDataPath + fileName))
            new BinaryFormatter().Serialize(file, new ArrayList { new Hashtable() });
    }

    [Fact]
    public void ClashBracketDrawsStagesAndNextAfterWinOpensVersusAcrossRestart()
    {
        // A fresh bracket draws only its first stage: the round-of-16 slot has a flag, while the
        // qualifier slots stay empty until a match is won.
        Host.Load("clash");
        Assert.Equal(1, ClashConstants.clashTournamentSave);
        Assert.Equal("w_10", Flag("S16_1").spriteName);
        Assert.Equal("", Flag("Qualifier_0").spriteName);
        Host.Run("click WinMatch");

        // Restarting before the reload shows that the win was stored, not just held in memory; the
        // qualifier slot now carries the player's flag in white, and the semi-final slot is still
        // blank.
        Engine.Restart();
        Host.Load("clash");
        Assert.Equal(1, ClashConstants.matchNumber);
        Assert.Equal("w_11", Flag("Qualifier_1").spriteName);
        Assert.Equal(Color.white, Flag("Qualifier_1").color);
        Assert.Equal("", Flag("SemiFinalist_0").spriteName);
        Assert.Equal(11, ControllerScript.team2);

        // Next after a win replaces the clash menu with the versus screen for the stored opponent,
        // which also shows a coin count.
        Host.Run("click nextButtonClicked");
        string shown = Shown();
        Assert.DoesNotContain("ClashModeMenu", shown);
        Assert.Contains("VersusMenu3d(Clone)", shown);
        Assert.Contains("Team2Name label=\"Knox\"", shown);
        Assert.Contains("Coins label=", shown);

        Host.Run("click backButtonClicked");
        Assert.Contains("ClashModeMenu(Clone)", Shown());

        // The semi-final opponent is the bracket partner of the player's slot.
        Host.Run("click WinMatch");
        Host.Load("clash");
        Assert.Equal(15, ControllerScript.team2);
    }

    /// <summary>
    /// A loss followed by Next raises the knocked-out alert; confirming clears the matches played,
    /// closes both the alert and the bracket, and returns to the main menu.
    /// </summary>
    [Fact]
    public void ClashNextAfterLossAsksAndConfirmResetsToMainMenu()
    {
        // The loss is recorded before the screen loads, so the bracket opens already in the
        // knocked-out state.
        ClashConstants.looseClashMatch();
        Host.Load("clash");
        Host.Run("click nextButtonClicked");
        Assert.Contains("Description label=\"you have been knockedout", Shown());

        Host.Run("click confirmButtonClicked");
        string shown = Shown();
        Assert.DoesNotContain("AlertDialog", shown);
        Assert.DoesNotContain("ClashModeMenu", shown);
        Assert.Contains("MainMenu(Clone)", shown);
        Assert.Equal(0, ClashConstants.totalMatchesPlayed());
        Assert.True(ClashConstants.IsClashLoadWinningMyTeam());
    }

    [Fact]
    public void ClashFinishedCrownsWinnerAndBackResets()
    {
        // Four wins carry the player through every round, so the bracket opens finished, with no
        // Next button and the player's flag in the Winner slot.
        for (int i = 0; i < 4; i++) ClashConstants.winClashMatch();
        Host.Load("clash");
        Assert.Contains("WinnerLabel label=\"YOU\"", Shown());
        Assert.Null(GameObject.Find("NextButton"));
        Assert.Equal("w_11", Flag("Winner").spriteName);

        // Back from a finished bracket both resets the tournament and opens the main menu.
        Host.Run("click backBtn");
        Assert.Contains("MainMenu(Clone)", Shown());
        Assert.Equal(0, ClashConstants.totalMatchesPlayed());
    }

    [Fact]
    public void ClashTeamListsRoundTripAndForeignTypeIsRefused()
    {
        ArrayList teams = new ArrayList { new tournamentTeam(), new tournamentTeam() };
        // The same two-item list goes into all five static lists and is saved through all five
        // save methods, so every file holds two teams.
        ClashConstants.clashPlayingTeams = ClashConstants.clashQuarterFinalTeams = ClashConstants.clashKOTeams =
            ClashConstants.clashSFTeams = ClashConstants.clashFinalTeams = teams;
        ClashGameStorage.clashSave(teams);
        ClashGameStorage.clashS16Save(teams);
        ClashGameStorage.clashS8Save(teams);
        ClashGameStorage.clashS4Save(teams);
        ClashGameStorage.clashFinalSave(teams);
        // Nulling the fields before loading makes each assertion below depend on the load filling
        // the field from its file.
        ClashConstants.clashPlayingTeams = ClashConstants.clashQuarterFinalTeams = ClashConstants.clashKOTeams =
            ClashConstants.clashSFTeams = ClashConstants.clashFinalTeams = null;

        ClashGameStorage.clashLoad();
        ClashGameStorage.clashS16Load();
        ClashGameStorage.clashS8Load();
        ClashGameStorage.clashSFLoad();
        ClashGameStorage.clashFinalLoad();
        foreach (ArrayList list in new[] { ClashConstants.clashPlayingTeams, ClashConstants.clashQuarterFinalTeams,
            ClashConstants.clashKOTeams, ClashConstants.clashSFTeams, ClashConstants.clashFinalTeams })
        {
            Assert.Equal(2, list.Count);
            // Checking the element type shows the items come back as tournamentTeam and not merely
            // as some object.
            Assert.IsType<tournamentTeam>(list[1]);
        }
        // Reset empties the lists; it does not null them, as the emptiness assertion shows.
        ClashConstants.clashResetTournament();
        Assert.Empty(ClashConstants.clashKOTeams);

        // Overwriting the clash file with a list holding a Hashtable makes clashLoad throw
        // SerializationException instead of loading it.
        WriteForeignSave("/clashTeamInfo.dat");
        Assert.Throws<SerializationException>(() => ClashGameStorage.clashLoad());
    }

    [Fact]
    public void WorldCupProgressSavedReadAfterRestartAndClearedOnQuit()
    {
        GameConstants.wcPlayingTeams = new ArrayList { new tournamentTeam(), new tournamentTeam(), new tournamentTeam() };
        GameConstants.wcSFTeams = new ArrayList { new tournamentTeam(), new tournamentTeam() };
        GameConstants.wcFinalTeams = new ArrayList { new tournamentTeam() };
        GameConstants.wcMatchNumber = 2;
        GameConstants.wcSavetournamentStaticVariablesValue();

        Engine.Restart();
        // The fields are reset to empty lists and zero after the restart, so the counts 3, 2, 1
        // and match number 2 can only come from the stored data.
        GameConstants.wcPlayingTeams = new ArrayList();
        GameConstants.wcSFTeams = new ArrayList();
        GameConstants.wcFinalTeams = new ArrayList();
        GameConstants.wcMatchNumber = 0;
        GameConstants.wcLoadtournamentStaticVariablesValue();
        Assert.Equal(3, GameConstants.wcPlayingTeams.Count);
        Assert.Equal(2, GameConstants.wcSFTeams.Count);
        Assert.Single(GameConstants.wcFinalTeams);
        Assert.Equal(2, GameConstants.wcMatchNumber);

        // Quitting clears the stored progress as well as the fields, so a later load finds empty
        // lists and match number 0.
        GameConstants.wcQuitAndResetStaticVariables();
        GameConstants.wcLoadtournamentStaticVariablesValue();
        Assert.Empty(GameConstants.wcPlayingTeams);
        Assert.Equal(0, GameConstants.wcMatchNumber);
    }

    [Fact]
    public void OpponentSelectBrowsesBuysAndStartsTheMatch()
    {
        // Opponent 1 is already open, so the screen shows its name, flag, rank and stats with no
        // buy button; stamina 30 fills the slider to 0.3.
        ControllerScript.team2 = 1;
        ControllerScript.secTeam2 = 2;
        Host.Load("versus");
        string shown = Shown();
        Assert.Contains("Team2Name label=\"Ace\"", shown);
        Assert.Contains("Team2Flag sprite=flag_1 ", shown);
        Assert.Contains("RankLabel label=\"1\"", shown);
        Assert.Contains("StaminaVal label=\"30\"", shown);
        Assert.Contains("Stamina slider=0.3\n", shown);
        Assert.DoesNotContain("BuyButton", shown);
        Assert.DoesNotContain("SettingButton", shown);

        // Down moves to opponent 2, which is locked and priced at 60; buying it unlocks it and
        // hides the buy button.
        Host.Run("click buttonDownClicked");
        Assert.Contains("Price label=\"60\"", Shown());
        Host.Run("click buyButtonClicked");
        shown = Shown();
        Assert.Contains("Coins label=\"96969636\"", shown);
        Assert.DoesNotContain("BuyButton", shown);
        Assert.True(GameConstants.isItemUnlocked("Opponent_2"));

        // Starting the match requests the fight scene and stores the browsed opponent in both
        // team2 and secTeam2.
        SelectEnemyPlayerScript.Share.startMatchButtonClicked();
        Assert.Equal("fight", Engine.RequestedScene);
        Assert.Equal(2, ControllerScript.team2);
        Assert.Equal(2, ControllerScript.secTeam2);
    }

    [Fact]
    public void OpponentSelectWithoutEnoughCoinsOpensTheDialogAndTakesNothing()
    {
        // With 10 coins the 60-coin opponent cannot be bought: neededCoins becomes 50, which is 60
        // minus 10.
        GameConstants.updateCoins(10);
        ControllerScript.team2 = 1;
        Host.Load("versus");
        Host.Run("click buttonDownClicked");
        Host.Run("click buyButtonClicked");
        Assert.Contains("Description label=\"InSufficient Coins\"", Shown());
        Assert.Equal(50, GameConstants.neededCoins);

        // Dismissing the dialog leaves the coins at 10 and the opponent locked.
        Host.Run("click okButtonClicked");
        string shown = Shown();
        Assert.DoesNotContain("InsufficientAmountDialogue", shown);
        Assert.Contains("Coins label=\"10\"", shown);
        Assert.False(GameConstants.isItemUnlocked("Opponent_2"));
    }

    [Fact]
    public void OpponentBrowsingWrapsBetweenOneAndEight()
    {
        ControllerScript.team2 = 1;
        Host.Load("versus");
        // Browsing wraps: Up from rank 1 reaches rank 8, and Down from rank 8 returns to rank 1.
        Host.Run("click buttonUpClicked");
        string shown = Shown();
        Assert.Contains("RankLabel label=\"8\"", shown);
        Assert.DoesNotContain("BuyButton", shown);

        Host.Run("click buttonDownClicked");
        shown = Shown();
        Assert.Contains("RankLabel label=\"1\"", shown);
        Assert.Contains("Price label=\"70\"", shown);
        Transform boxes = GameObject.Find("Opponents").transform;
        // After wrapping back, the first two opponent boxes are checked at their expected
        // horizontal positions.
        Assert.Equal(new[] { 0.35f, -0.05f }, new[] { boxes.GetChild(0).localPosition.x, boxes.GetChild(1).localPosition.x });
    }

    [Fact]
    public void MapMatchTakesOpponentAndStatsFromTheLevelAndBackOpensTheMap()
    {
        // The extra arguments open the versus screen from the map for level 27, so the opponent
        // and stats come from that level, the rank label reads Level 27, and the opponent change
        // buttons are hidden.
        Host.Load("versus", "map", "27");
        string shown = Shown();
        Assert.Contains("Team2Name label=\"Grit\"", shown);
        Assert.Contains("Team2Flag sprite=flag_4 ", shown);
        Assert.Contains("RankText label=\"Level\"", shown);
        Assert.Contains("RankLabel label=\"27\"", shown);
        Assert.Contains("StaminaVal label=\"84\"", shown);
        Assert.Contains("QuicknessVal label=\"69\"", shown);
        Assert.DoesNotContain("PlayerChangeButtons", shown);
        Assert.Equal(7, GameConstants.primEnemyNum);

        // Back from a map match asks for the map scene, while back from a quick match opens the
        // main menu.
        SelectEnemyPlayerScript.Share.backButtonClicked();
        Assert.Equal("map", Engine.RequestedScene);
    }

    [Fact]
    public void QuickMatchBackOpensTheMainMenu()
    {
        ControllerScript.team2 = 1;
        Host.Load("versus");
        Host.Run("click backButtonClicked");
        string shown = Shown();
        Assert.Contains("MainMenu(Clone)", shown);
        Assert.DoesNotContain("VersusMenu3d", shown);
    }

    [Fact]
    public void PlayerPanelShowsGymValuesAndWinRateAndOpensItsMenus()
    {
        // The field is set first and setStamina then stores it for player 3; the panel shows 70,
        // and the slider fills to 0.7.
        GameConstants.SetSelectedPlayer(3);
        GameConstants.PLAYER_STAMINA_VALUE = 70;
        GameConstants.setStamina(3);
        Host.Load("player");
        string shown = Shown();
        Assert.Contains("PlayerName label=\"You\"", shown);
        Assert.Contains("StaminaVal label=\"70\"", shown);
        Assert.Contains("Stamina slider=0.7\n", shown);
        Assert.Contains("DefenceVal label=\"45\"", shown);
        Assert.Contains("WinPercentage label=\"0%\"", shown);
        Assert.Contains("WinProgress slider=0\n", shown);

        // Three completed matches with one win gives 33%; LoadGymValues re-reads both the win rate
        // and the newly stored defence of 60.
        for (int i = 0; i < 3; i++) GameConstants.recordAMatchComplete();
        GameConstants.recordAMatchWon();
        GameConstants.PLAYER_DEFENCE_VALUE = 60;
        GameConstants.setDefence(3);
        Host.Run("click LoadGymValues");
        shown = Shown();
        Assert.Contains("DefenceVal label=\"60\"", shown);
        Assert.Contains("WinPercentage label=\"33%\"", shown);

        // The gym button swaps the player menu for the gym menu and sets the sub-state to
        // CUSTOM_PLAYER, while the edit button opens player selection with the sub-state VERSUS.
        Host.Run("click playerGymButton");
        shown = Shown();
        Assert.Contains("PlayerGymMenu(Clone)", shown);
        Assert.DoesNotContain("PlayerMenu(Clone)", shown);
        Assert.Equal(MenuManager.SubMenuState.CUSTOM_PLAYER, MenuManager.subState);

        Host.Load("player");
        Host.Run("click editPlayerButton");
        Assert.Contains("PlayerSelectionMenu(Clone)", Shown());
        Assert.Equal(MenuManager.SubMenuState.VERSUS, MenuManager.subState);
    }

    [Fact]
    public void FighterAppearanceShowsSavedHairEditedItemAndSelectedModel()
    {
        // The saved hair is attached as the first child of the object tagged PlayerHead, and only
        // the selected player's model, Player_3, is shown.
        GameConstants.setHair("Hair_2");
        GameConstants.SetSelectedPlayer(3);
        Host.Load("player");
        Transform head = GameObject.FindGameObjectWithTag("PlayerHead").transform;
        Assert.Equal("Hair_2(Clone)", head.GetChild(0).name);
        Assert.NotNull(GameObject.Find("Player_3"));
        Assert.Null(GameObject.Find("Player_1"));
        GameObject model = GameObject.Find("Player_Menu");
        // The model is moved away and the short wait brings it back to (0, -0.22, 0), so some code
        // keeps setting its position after the screen loads.
        model.transform.position = new Vector3(3, 2, 1);
        Host.Run("wait 0.1");
        Assert.Equal(new Vector3(0, -0.22f, 0), model.transform.position);

        // A menu name and item number open the panel with that glove or hair applied to the model.
        Host.Load("player", "GLOVE_MENU", "3");
        Assert.Equal("gloves_3", GameObject.Find("Player_Menu").GetComponent<SetupMyPlayerScript>().OwnPlayerGlovesMaterial.mainTexture.name);
        Host.Load("player", "HAIR_MENU", "4");
        Assert.Equal("Hair_4(Clone)", GameObject.FindGameObjectWithTag("PlayerHead").transform.GetChild(0).name);

        // Opened for the map, the panel shows Player_1 even though player 3 is selected.
        Host.Load("player", "MAP");
        Assert.NotNull(GameObject.Find("Player_1"));
        Assert.Null(GameObject.Find("Player_3"));
    }

    [Fact]
    public void SpeedSliderStartsAtZero()
    {
        Host.Load("player");
        Assert.Contains("SpeedSlider slider=0\n", Shown());
        Assert.Equal(0f, UniformColorChange.speedVal);
    }

    [Fact]
    public void SavedValuesPersistAcrossRunsAndTheScreensShowThem()
    {
        // The UI culture is saved here and put back in finally, so the Italian culture set below
        // cannot leak into other tests.
        CultureInfo machine = CultureInfo.CurrentUICulture;
        try
        {
            GameConstants.updateCoins(500);
            GameConstants.unlockItem("Opponent_3");
            GameConstants.SetSelectedPlayer(2);
            GameConstants.PLAYER_STRENGTH_VALUE = 77;
            GameConstants.setStrength(2);
            GameConstants.setGloves("4");
            GameConstants.recordAMatchComplete();
            GameConstants.recordAMatchWon();
            // The arguments are stars then level: level 5 gets 2 stars, as the read below
            // confirms.
            GameConstants.SetStarsOfLevel_ForSelectedPlayer(2, 5);
            GameConstants.disableAds();
            Engine.Restart();
            Assert.Equal(500, GameConstants.getCoins());
            Assert.True(GameConstants.isItemUnlocked("Opponent_3"));
            Assert.Equal("4", GameConstants.getGloves());
            Assert.Equal(2, GameConstants.GetStarsOfLevel_ForSelectedPlayer(5));
            Assert.False(GameConstants.shouldDisplayAds());

            // These two are only set; the engine writes PlayerPrefs when the game quits.
            CultureInfo.CurrentUICulture = new CultureInfo("it-IT");
            GameConstants.getSystemLanguage();
            GameConstants.suddenDeathMatchNumber = 4;
            GameConstants.saveSuddenDeathTournament();
            // The explicit Save writes the language and sudden-death values before the restart,
            // which would otherwise not keep them.
            PlayerPrefs.Save();
            Engine.Restart();
            Assert.Equal("ITALIAN", Localization.language);
            Assert.Equal(7, GameConstants.loadMyLanguage());
            GameConstants.LoadSuddenDeathTournament();
            Assert.Equal(4, GameConstants.suddenDeathMatchNumber);

            Host.Load("player");
            string shown = Shown();
            Assert.Contains("Coins label=\"500\"", shown);
            Assert.Contains("StrengthVal label=\"77\"", shown);
            // One completed match with one win gives 100%.
            Assert.Contains("WinPercentage label=\"100%\"", shown);
        }
        finally
        {
            CultureInfo.CurrentUICulture = machine;
        }
    }

    [Fact]
    public void AlertCloseOnlyClosesAndKeepsTheTournament()
    {
        // Close only hides the alert: the bracket stays open with one match still counted.
        ClashConstants.looseClashMatch();
        Host.Load("clash");
        Host.Run("click nextButtonClicked");
        Host.Run("click closeButtonClicked");
        string shown = Shown();
        Assert.DoesNotContain("AlertDialog", shown);
        Assert.Contains("ClashModeMenu(Clone)", shown);
        Assert.Equal(1, ClashConstants.totalMatchesPlayed());

        // Back leaves the bracket; the main menu opens it again, and only the new one answers.
        Host.Run("click backBtn");
        // Opening a second clash menu after Back leaves two instances; confirming the reset on the
        // new one brings the match count to 0.
        Object.Instantiate(PrefabsContainer.instance.clashModeMenu);
        Host.Run("wait 0.1");
        Host.Run("click nextButtonClicked");
        Host.Run("click closeButtonClicked");
        Host.Run("click nextButtonClicked");
        Host.Run("click confirmButtonClicked");
        Assert.Equal(0, ClashConstants.totalMatchesPlayed());
        // Splitting into three parts means MainMenu(Clone) appears twice: once from Back and once
        // from the confirmed reset.
        Assert.Equal(3, Shown().Split("MainMenu(Clone)").Length);
    }

    [Fact]
    public void WorldCupStorageRefusesForeignTypesAndKeepsListsWithoutAFile()
    {
        ArrayList kept = new ArrayList { new tournamentTeam() };
        GameConstants.wcFinalTeams = kept;
        // With no final-teams file on disk, wcFinalLoad leaves the field holding the same list
        // instance.
        GameStorage.wcFinalLoad();
        Assert.Same(kept, GameConstants.wcFinalTeams);

        GameConstants.wcPlayingTeams = new ArrayList { new tournamentTeam() };
        // A save made when only the playing list holds teams leaves the wcSave flag read back as
        // 0.
        GameConstants.wcSavetournamentStaticVariablesValue();
        Assert.Equal(0, PlayerPrefs.GetInt("wcSave", 0));

        // A foreign root type in the World Cup file makes wcLoad throw SerializationException.
        WriteForeignSave("/wcTeamInfo.dat");
        Assert.Throws<SerializationException>(() => GameStorage.wcLoad());
    }
}
