/*
 * Holds the game's shared state and tuning values as static fields, and wraps PlayerPrefs reads
 * and writes for coins, unlocks, apparel, gym stats, career counts, language and tournament
 * progress. The static fields live for the whole run and every caller sees the same values.
 * ResetNecessaryValues returns the per-fight flags and both fighters' state machines to their
 * starting values, and clearAllValues does the same for the round scores. Each persisted value
 * goes through a set and get pair that must use the same key string and type. Many setters call
 * PlayerPrefs.Save at once, and the rest leave the write to a later Save. World cup progress moves
 * between the static lists and storage through the save, load and reset methods, which also call
 * GameStorage.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class GameConstants
{

    public static int TOTAL_NUMBER_OF_TEAMS = 5;
    public static int totalPunchesDefendable = 1;
    public static int totalEnemyStates = 5;
    public static bool isEveryPlayVideoSupported = false;
    public static bool shouldShowLoadTexture = true;

    public static int totRounds = 3;
    public static int totTime = 1000000000;
    /// <summary>
    /// Thirty-one entries that never decrease, running from 1 up to 12.
    /// </summary>
    public static int[] totRoundMap = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 9, 9, 10, 10, 10, 10, 10, 11, 11, 12, 12, 12, 12 };

    public static float playerAttackRatio = 1.19f;

    public static int CoinsEarnQuickMatchWin = 40;
    public static int coinsEarnKnockoutWin = 50;
    public static int coinsEarntournamentMatchWin = 50;
    public static int coinsEarntournamentMatchDraw = 30;
    public static int totalCoinEarnKOMatchWin = 350;
    public static int totalCoinEarnWCMatchWin = 100;

    public static float priPlayerLife = 100f;
    public static float subPlayerLife = 100f;
    public static float priEnemyLife = 100f;
    public static float subEnemyLife = 100f;

    public static float ENEMY_STRENGTH_VALUE = 60;
    public static float ENEMY_DEFENCE_VALUE = 60;
    public static float ENEMY_STAMINA_VALUE = 50;
    public static float ENEMY_QUICKNESS_VALUE = 90;

    /// <summary>
    /// Ten entries, one per player. Initialise_PlayersValues stores entry i-1 as the value for
    /// player i, so player 1 starts with strength 40.
    /// </summary>
    public static float[] Initial_StrengthValue = new float[] { 40f, 40f, 50f, 45f, 50f, 55f, 58f, 60f, 62f, 65f };
    public static float[] Initial_DefenceValue = new float[] { 45f, 45f, 40f, 48f, 50f, 57f, 52f, 57f, 60f, 65f };
    public static float[] Initial_StaminaValue = new float[] { 65f, 65f, 60f, 65f, 67f, 68f, 64f, 70f, 68f, 72f };

    /// <summary>
    /// Attack ids are grouped by kind: 0 to 10 for simple attacks, 20 to 29 for combos and 30 to 35
    /// for get-up attacks.
    /// </summary>
    public static int[] Attack_Simple = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
    public static int[] Attack_Combo = new int[] { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
    public static int[] Attack_GetUp = new int[] { 30, 31, 32, 33, 34, 35 };



    /// <summary>
    /// Eleven entries, the same count as Attack_Simple.
    /// </summary>
    public static int[] Damage_Simple = new int[] { 5, 5, 5, 5, 5, 8, 8, 8, 8, 8, 8 };
    public static int[] Damage_Combo = new int[] { 8, 8, 8, 8, 8, 8, 8, 8, 8, 8 };
    public static int[] Damage_GetUp = new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };

    /// <summary>
    /// The enemy damage tables are kept apart from the player's so the two can differ. For example,
    /// an enemy combo entry is 10 where the player's is 8.
    /// </summary>
    public static int[] Damage_Simple_CausedByEnemy = new int[] { 5, 5, 5, 5, 5, 8, 8, 8, 8, 8, 8 };
    public static int[] Damage_Combo_CausedByEnemy = new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
    public static int[] Damage_GetUp_CausedByEnemy = new int[] { 15, 15, 15, 15, 15, 10, 10, 10, 10, 10 };

    /// <summary>
    /// Per-match values that are not persisted. clearAllValues resets only the two point lists and
    /// the two totals, and ResetNecessaryValues resets the flags, so the other fields keep whatever
    /// was last assigned.
    /// </summary>
    public static int currentRound = 1;
    public static List<float> plRoundPoints = new List<float>();
    public static List<float> aiRoundPoints = new List<float>();
    public static GameObject subPlayer;
    public static GameObject priPlayer;
    public static GameObject subEnemy;
    public static GameObject priEnemy;
    public static int primEnemyNum;
    public static int subEnemyNum;
    public static float enemyLife;
    public static float playerLife;
    public static float enemyStamina;
    public static float playerStamina;
    public static float playerComboStamina;
    public static float PLAYER_STRENGTH_VALUE;
    public static float PLAYER_DEFENCE_VALUE;
    public static float PLAYER_STAMINA_VALUE;
    public static float totalPlayerPoints = 0;
    public static float totalAIPoints = 0;
    public static bool isEnemyDead = false;
    public static bool isPlayerDead = false;
    public static int MapLevelNo;
    public static int MapLevelStar;

    public static bool isGameStarted = false;
    public static int getPlayerEnergy = 20;
    public static int getPlayerStamina = 40;
    public static bool canGetEnergy = false;
    public static bool canGetStamina = false;

    //Weapon Variables
    public static bool weaponEnabled = false;
    public static bool attackingWithWeapon = false;
    public static bool canAttackWithWeapon = false;
    public static bool isWeaponTable = false;

    //Attacking Variables
    public static bool canPlayerAttack = true;
    public static bool isPlayerIdle = true;
    public static bool pickedLadder = false;

    //Enemy Attacking variables
    public static bool enemyWeaponEnabled = false;
    public static bool enemyIsWeaponTable = false;
    public static bool enemyAttackingWithWeapon = false;
    public static bool enemyCanAttackWithWeapon = false;
    public static bool enemyGoingBack = false;
    public static bool canEnemyAttack = true;
    public static bool isEnemyIdle = true;
    public static bool enemyInSubstitute = false;
    public static bool isEnemyGoingOut = false;
    public static int enemyTotalSubstitute = 1;

    public static bool isSubsituted = false;
    public static bool substitueInProgress = false;
    public static bool inTutotialSubstitute = false;
    public static bool inTutorialAttackWithWeapon = false;
    public static bool enemyCalledTheAttack = false;

    public static bool isRoundOver = false;
    public static bool canPlay = true;
    public static bool isGameEnded = false;

    //Combo Variables
    public static bool ComboCheck = false;
    public static bool EnemyComboStatus = false;
    public static bool ComboButtonClicked = false;
    public static bool OtherPunchAttack = false;

    /// <summary>
    /// Twenty-three prices. The first two are 0 and every later entry is 100.
    /// </summary>
    public static int[] PlayerPrice = new int[] { 0, 0, 100, 100, 100, 100, 100, 100, 100, 100, 100,100,100,100,100,100,100,100,100,100,100,100,100 };

    public static string[] Combos = new string[] { "Combo_1", "Combo_2", "Combo_3", "Combo_4", "Combo_5", "Combo_6", "Combo_7" };
    //languages list
    public static string[] lang = { "ENGLISH", "FRENCH", "CHINESE" , "SPANISH" , "GERMAN", "JAPANESE","RUSSIAN","ITALIAN"};

    public static int neededCoinsToBuyEnergy = 100;
    public static int neededCoinsToBuyStamina = 20;
    public static int neededCoins;

    public static string beardName;
    public static string moustacheName;
    public static string hairName;
    public static string gloveName;
    public static string skinName;

    public static string OpponentPlayerName;
    public static string OpponentTeamName;
    public static int OpponentNumber;

    /// <summary>
    /// suddenDeathMatchNumber starts at 1. saveSuddenDeathTournament writes it under
    /// SuddenDeathMatchNumber, and LoadSuddenDeathTournament falls back to 1 when nothing is
    /// stored.
    /// </summary>
    public static int suddenDeathTournamentEntryFees = 100;
    public static int suddenDeathMatchNumber = 1;
    public static int suddenDeathTotalMatches = 8;
    public static int isSuddenMatchWinner;

    public static int coinsToRestartSuddenDeathMatch = 100;
    public static int coinsToWinSuddenDeathMatch = 20;
    public static int coinsToLooseSuddenDeathMatch = 10;
    public static int coinsToWinSuddenDeathTournament = 100;

    public static string INAPPKEY_REMOVEADS = "com.zalbevel.playboxing.disableads";
    public static string INAPPKEY_GERMANY_STADIUM = "ZalbeVel.PlayFootballMatch.GermanyStadium";
    public static string INAPPKEY_BRAZIL_STADIUM = "ZalbeVel.PlayFootballMatch.BrazilStadium";
    public const string INAPPKEY_PILE_OF_COINS = "com.zalbevel.playboxing.pileofcoins";
    public const string INAPPKEY_BAG_OF_COINS = "com.zalbevel.playboxing.bagofcoins";
    public const string INAPPKEY_SACK_OF_COINS = "com.zalbevel.playboxing.sackofcoins";
    public const string INAPPKEY_PITCHER_OF_COINS = "com.zalbevel.playboxing.pitcherofcoins";
    public const string INAPPKEY_TRUNK_OF_COINS = "com.zalbevel.playboxing.trunkofcoins";
    public static string FACEBOOK_SHARING_MESSAGE = "Street Fighter Boxing 3D. Love it https://itunes.apple.com/app/id";
    public static string REMOVE_ADS_KEY = "REMOVE_ADS_KEY";
    public static bool isDev = true;
    public static bool isHalfTimeAnimationRunning = false;
    public static int perfectSnatchAvailableCount = 2;
    public static bool isfirstTime = true;
    public static int signupGooglePlayServices = 0;
    public static int getEmail = 0;
    /// <summary>
    /// 86400 seconds is 24 hours.
    /// </summary>
    public static int comeBackMessageAfterSeconds = 86400;
    public static int comeBackMessagesArraySize = 0;
    public static string comeBackTitle;
    public static string[] comeBackMessages;
    public static string storeAppID = string.Empty;

    //Rate Popub
    public static int ratepopubRateMeAfter = 3;
    public static string ratepopubTitle = "a";
    public static string ratepopubMessage = "a";
    public static string ratepopubOkButtonText = "a";
    public static string ratepopubLaterButtonText = "a";
    public static string ratepopubMoreGamesButtonText = "a";
    public static string ratepopubUrl = "YOUR_APP_STORE_ID";
    public static string ratepopubMoreGamesUrl = string.Empty;
    //sharing
    public static string shareFacebook = string.Empty;
    public static string shareTwitter = string.Empty;
    public static string shareGooglePlus = string.Empty;
    public static string shareWebsite = string.Empty;
    public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
    public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";

    //GOOGLE ANALYTICS
    public static string GoogleAnalyticsV4Key = string.Empty;
	
	//World Cup
	public static int wcTournamentEntryFees = 150;
    public static int wcMatchWinPoints = 2;
    public static int wcMatchLosePoints = 0;	
    public static int wcMatchDrawPoints = 1;
    public static int coinsEarnWCMatchWin = 20;
	public static int coinsEarnWCMatchLose = 0;
    public static int coinsEarnWCMatchDraw = 40;
	public static int coinsToRestartwcMatch = 100;
	public static int wcMatchNumber=0;
    public static int wcknockoutMatch = 0;
	
	/// <summary>
	/// A compile-time constant, unlike the other world cup values, so it cannot be reassigned at
	/// run time.
	/// </summary>
	public const int wcTotalMatches = 3;
    public static int coinsToWinCup = 300;
    public static int coinsToLooseCup = 100;
	
	public static string tournamentOppenentTeam;
	
	public static int wctournamentSave=0;
    /// <summary>
    /// Team lists for the world cup stages. ArrayList holds untyped objects, so readers must cast
    /// entries to the type that was added. wcQuitAndResetStaticVariables empties all four lists.
    /// </summary>
    public static ArrayList wcPlayingTeams = new ArrayList();
    public static ArrayList wcKOTeams = new ArrayList();
    public static ArrayList wcSFTeams = new ArrayList();
    public static ArrayList wcFinalTeams = new ArrayList();
	
    /// <summary>
    /// Enum members take the integer values 0 upward in declaration order, so inserting a member
    /// shifts the numbers of every member after it.
    /// </summary>
    public enum AdRewardStates
    {
        Pause,
        MatchEnd,
        Insufficient,
        MapLevel
    }

    public enum GameMode
    {
        QUICK_MATCH,
        CLASHMODE,
        TOURNAMENT,
        SUDDEN_DEATH,
        WORLDCUP,
        LEAGUE,
        TUTORIAL,
        MAP_MATCH
    }

    public enum WinStatus
    {
        KO,
        POINTS,
        FORFIET,
        TIMEOUT,
        NONE
    }

    public enum Winner
    {
        PLAYER,
        AI,
        DRAW
    }

    /// <summary>
    /// As static enum fields these start at each enum's first member (QUICK_MATCH, PLAYER, KO,
    /// Pause) until something assigns them.
    /// </summary>
    public static GameMode mode;
    public static Winner winner;
    public static WinStatus winStatus;
    public static AdRewardStates rewardCurrentState;

    public static int matchesNeedToUpgradeLevel = 5;
    public static int coinsToUnlockStadium3 = 200;
    public static int coinsToUnlockStadium2 = 250;
    public static int CoinsEarnQuickMatchLose = 20;
    public static int coinsEarnKnockoutLose = 20;
    public static int coinsToRestartKnockoutMatch = 99;
    public static int coinsEarntournamentMatchLose = 20;

    /// <summary>
    /// Sends the sudden death run back to match 1 and stores KO_Unlock as 0. It also sets
    /// isSuddenMatchWinner to 1 and writes that value under the same name. None of these writes is
    /// followed by PlayerPrefs.Save here.
    /// </summary>
    public static void SuddenDeathQuitAndResetStaticVariables()
    {
        PlayerPrefs.SetInt("SuddenDeathMatchNumber", 1);
        PlayerPrefs.SetInt("KO_Unlock", 0);
        isSuddenMatchWinner = 1;
        PlayerPrefs.SetInt("isSuddenMatchWinner", isSuddenMatchWinner);
    }

    /// <summary>
    /// Stores the current match number so LoadSuddenDeathTournament can restore it in a later
    /// session.
    /// </summary>
    public static void saveSuddenDeathTournament()
    {
        PlayerPrefs.SetInt("SuddenDeathMatchNumber", suddenDeathMatchNumber);
    }

    /// <summary>
    /// Overwrites the in-memory match number with the stored one, or with 1 when the key has never
    /// been written.
    /// </summary>
    public static void LoadSuddenDeathTournament()
    {
        suddenDeathMatchNumber = PlayerPrefs.GetInt("SuddenDeathMatchNumber", 1);
    }

    void Start()
    {
    }

    /// <summary>
    /// Resets every per-fight flag for the player and the enemy, and sets the substitute allowance
    /// back to 1. It does not touch life, stamina or round points.
    /// </summary>
    public static void ResetNecessaryValues()
    {
        pickedLadder = false;
        // Sets both fighters' state machines back to idle through their static currentState
        // fields, so the next fight starts from idle whatever state the last one ended in.
        playerCombat.currentState = playerCombat.myPlayerState.idle;
        AiScript.currentState = AiScript.EnemyState.idle;
        isPlayerIdle = isEnemyIdle = true;
        canPlayerAttack = canEnemyAttack = true;
        isEnemyDead = isPlayerDead = false;
        isWeaponTable = false;
        canAttackWithWeapon = false;
        attackingWithWeapon = false;
        weaponEnabled = false;
        enemyGoingBack = false;
        enemyCanAttackWithWeapon = false;
        enemyAttackingWithWeapon = false;
        enemyIsWeaponTable = false;
        enemyWeaponEnabled = false;
        enemyInSubstitute = isEnemyGoingOut = false;
        enemyTotalSubstitute = 1;
        isSubsituted = substitueInProgress = false;
        inTutotialSubstitute = inTutorialAttackWithWeapon = false;
        enemyCalledTheAttack = false;
        //Combo Variables
        ComboCheck = false;
        OtherPunchAttack = false;
        ComboButtonClicked = false;
        EnemyComboStatus = false;
    }


    #region ADS VALUE HANDLERS

    /// <summary>
    /// Returns true when ADS_KEY holds 1, which is also the default, so ads stay on until
    /// disableAds or turnOffAds writes 0. shouldDisplayAds reads the same key.
    /// </summary>
    public static bool shoudDisplayAds()
    {
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1 ? true : false;
    }

    /// <summary>
    /// Saves at once so the choice is on disk even if the app stops before Unity's own flush.
    /// </summary>
    public static void disableAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }

    #endregion

    #region KNOCKOUT UNLOCK
    /// <summary>
    /// Reads the KNOCKOUT key, which is separate from the KO_Unlock key used by koUnlock and
    /// isKO_Unlocked. Only a stored 1 counts as unlocked.
    /// </summary>
    public static bool isKnockoutUnlocked()
    {
        return PlayerPrefs.GetInt("KNOCKOUT", 0) == 1 ? true : false;
    }

    public static void unlockKnockout()
    {
        PlayerPrefs.SetInt("KNOCKOUT", 1);
        PlayerPrefs.Save();
    }
    #endregion

    #region TOURNAMENT UNLOCK
    public static bool isTournamentUnlock()
    {
        return PlayerPrefs.GetInt("TOURNAMENT", 0) == 1 ? true : false;
    }

    public static void unLockTournament()
    {
        PlayerPrefs.SetInt("TOURNAMENT", 1);
        PlayerPrefs.Save();
    }
    #endregion

    #region COINS VALUE HANDLER
    /// <summary>
    /// The argument replaces the stored total rather than being added to it. A caller that awards
    /// 40 coins after a quick match win therefore passes getCoins() + 40.
    /// </summary>
    public static void updateCoins(int coins)
    {
        PlayerPrefs.SetInt("COINS_KEY", coins);
        // When no object carries the Header tag, the UI refresh is skipped, but the new total is
        // still written and saved.
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns the stored total, or the fixed default when COINS_KEY has never been written.
    /// </summary>
    public static int getCoins()
    {
        return PlayerPrefs.GetInt("COINS_KEY", 96969696);
    }
    #endregion

    #region MY TEAM USING IN TOURNAMENT
    /// <summary>
    /// Kept in memory and copied to and from storage by the two methods below. Loading falls back
    /// to 1, while the field itself starts at 0.
    /// </summary>
    public static int mySelectedTeam = 0;

    public static void saveMySelectedTeam()
    {
        PlayerPrefs.SetInt("mySelectedTeam", mySelectedTeam);
    }

    public static void loadMySelectedTeam()
    {
        mySelectedTeam = PlayerPrefs.GetInt("mySelectedTeam", 1);
    }
    #endregion


    #region Apparel Info

    public static int shirtIndex;
    public static int hairsIndex;

    /// <summary>
    /// Each apparel setter writes its string under a fixed key and saves at once. When nothing is
    /// stored, the getters return an empty string for beard, hair and moustache, "0" for tattoo and
    /// "1" for the rest.
    /// </summary>
    public static void setBeard(string itemName)
    {
        PlayerPrefs.SetString("Beard", itemName);
        PlayerPrefs.Save();
    }

    public static string getBeard()
    {
        return PlayerPrefs.GetString("Beard", string.Empty);
    }

    public static void setHair(string itemName)
    {
        PlayerPrefs.SetString("Hairs", itemName);
        PlayerPrefs.Save();
    }

    public static string getHair()
    {
        return PlayerPrefs.GetString("Hairs", string.Empty);
    }

    public static void setMoustache(string itemName)
    {
        PlayerPrefs.SetString("Moustache", itemName);
        PlayerPrefs.Save();
    }

    public static string getMoustache()
    {
        return PlayerPrefs.GetString("Moustache", string.Empty);
    }

    public static void setSkin(string itemName)
    {
        PlayerPrefs.SetString("Skin", itemName);
        PlayerPrefs.Save();
    }

    public static string getSkin()
    {
        return PlayerPrefs.GetString("Skin", "1");
    }

    public static void setTattoo(string itemName)
    {
        PlayerPrefs.SetString("Tattoo", itemName);
        PlayerPrefs.Save();
    }

    public static string getTattoo()
    {
        return PlayerPrefs.GetString("Tattoo", "0");
    }

    public static void setShoes(string itemName)
    {
        PlayerPrefs.SetString("Shoes", itemName);
        PlayerPrefs.Save();
    }

    public static string getShoes()
    {
        return PlayerPrefs.GetString("Shoes", "1");
    }

    public static void setGloves(string itemName)
    {
        PlayerPrefs.SetString("Gloves", itemName);
        PlayerPrefs.Save();
    }

    public static string getGloves()
    {
        return PlayerPrefs.GetString("Gloves", "1");
    }


    public static void setShorts(string itemName)
    {
        PlayerPrefs.SetString("Shorts", itemName);
        PlayerPrefs.Save();
    }

    public static string getShorts()
    {
        return PlayerPrefs.GetString("Shorts", "1");
    }

    public static void setShirt(string itemName)
    {
        PlayerPrefs.SetString("Shirt", itemName);
        PlayerPrefs.Save();
    }

    public static string getShirt()
    {
        return PlayerPrefs.GetString("Shirt", "1");
    }

    /// <summary>
    /// gloves_ is an int key, separate from the Gloves string key used by setGloves and getGloves,
    /// so the two can hold different selections.
    /// </summary>
    public static int getSelectedGloves()
    {
        return PlayerPrefs.GetInt("gloves_", 1);
    }

    public static void setSelectedGloves(int glovesNumber)
    {
        PlayerPrefs.SetInt("gloves_", glovesNumber);
        PlayerPrefs.Save();
    }

    public static int getSelectedBody()
    {
        return PlayerPrefs.GetInt("Body_", 1);
    }

    public static void setSelectedBody(int bodyNumber)
    {
        PlayerPrefs.SetInt("Body_", bodyNumber);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns 0 until UserPlayed stores 1. UserPlayed does not call Save, so the flag reaches disk
    /// on a later PlayerPrefs.Save or on Unity's flush at application quit.
    /// </summary>
    public static int isUserPlayingFirstTime()
    {
        return PlayerPrefs.GetInt("Welcome", 0);
    }
    public static void UserPlayed()
    {
        PlayerPrefs.SetInt("Welcome", 1);
    }

    #endregion

    #region MY CAREER
    //Name,Age,totalNumberOfMatchesPlayed(),totalNumberOfMatchesWon(),recordAMatchComplete(),recordAMatchWon()
    public static string getPlayerName()
    {
        // Defaults to "You" when no name is stored. getPlayerAge likewise falls back to 1.
        return PlayerPrefs.GetString("playerName", "You");
    }

    public static int getPlayerAge()
    {
        return PlayerPrefs.GetInt("playerAge", 1);
    }

    public static int totalNumberOfMatchesPlayed()
    {
        return PlayerPrefs.GetInt("MatchedPlayed", 0);
    }

    /// <summary>
    /// Reads the count, adds one, writes it back and saves, so with 4 stored the next call leaves
    /// 5. recordAMatchWon does the same on MatchedWon. The two counters are independent, so
    /// recordAMatchWon alone does not raise MatchedPlayed.
    /// </summary>
    public static void recordAMatchComplete()
    {
        int matches = totalNumberOfMatchesPlayed();
        matches++;
        PlayerPrefs.SetInt("MatchedPlayed", matches);
        PlayerPrefs.Save();
    }

    public static int totalNumberOfMatchesWon()
    {
        return PlayerPrefs.GetInt("MatchedWon", 0);
    }

    public static void recordAMatchWon()
    {
        int Wins = totalNumberOfMatchesWon();
        Wins++;
        PlayerPrefs.SetInt("MatchedWon", Wins);
        PlayerPrefs.Save();
    }

    #endregion

    //WORLDCUP
    public static void wcSaveWinningTeam()
    {
        // Copies ControllerScript.winningTeam into storage. wcLoadWinningTeam restores it, or an
        // empty string when the key is unset.
        PlayerPrefs.SetString("WinningTeam", ControllerScript.winningTeam);
    }

    public static void wcLoadWinningTeam()
    {
        ControllerScript.winningTeam = PlayerPrefs.GetString("WinningTeam", string.Empty);
    }

    /// <summary>
    /// Persists the world cup round counters and team lists, and sets the wcSave flag that
    /// wcLoadtournamentStaticVariablesValue checks before restoring anything.
    /// </summary>
    public static void wcSavetournamentStaticVariablesValue()
    {
        // With one or zero teams in wcPlayingTeams nothing is written, so the previously stored
        // values stay untouched.
        if (wcPlayingTeams.Count > 1)
        {
            PlayerPrefs.SetInt("wcSave", 1);
            PlayerPrefs.SetInt("wcMatchNumber", wcMatchNumber);
            PlayerPrefs.SetInt("wcKOMatchNumber", wcknockoutMatch);

            Debug.Log("WC_STATUS_wcMatchNumber_" + wcMatchNumber + "_wcKOMatchNumber_" + wcknockoutMatch);
            GameStorage.wcSave(wcPlayingTeams);
            GameStorage.wcS4Save(wcSFTeams);
            GameStorage.wcFinalSave(wcFinalTeams);
            wcSaveWinningTeam();
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Restores only when the wcSave flag is 1. wctournamentSave keeps the flag value, so it can be
    /// checked afterwards to see whether a saved cup existed.
    /// </summary>
    public static void wcLoadtournamentStaticVariablesValue()
    {
        wctournamentSave = PlayerPrefs.GetInt("wcSave", 0);
        if (wctournamentSave == 1)
        {
            // Emptied first so nothing from the current session remains in the list before
            // GameStorage.wcLoad runs.
            wcPlayingTeams.Clear();
            wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
            wcknockoutMatch = PlayerPrefs.GetInt("wcKOMatchNumber", 0);
            GameStorage.wcLoad();
            GameStorage.wcSFLoad();
            GameStorage.wcFinalLoad();
            wcLoadWinningTeam();
        }
    }

    /// <summary>
    /// Empties all four lists, zeroes the counters both in memory and in storage, blanks the
    /// winning team and sets WorldCupUnlock back to 0. PlayerPrefs.Save is not called here.
    /// </summary>
    public static void wcQuitAndResetStaticVariables()
    {
        wcPlayingTeams.Clear();
        wcSFTeams.Clear();
        wcKOTeams.Clear();
        wcFinalTeams.Clear();
        wcMatchNumber = 0;
        wctournamentSave = 0;
        wcknockoutMatch = 0;
        PlayerPrefs.SetInt("wcSave", 0);
        PlayerPrefs.SetInt("wcMatchNumber", 0);
        PlayerPrefs.SetInt("wcKOMatchNumber", 0);
        PlayerPrefs.SetString("WinningTeam", string.Empty);
        PlayerPrefs.SetInt("WorldCupUnlock", 0);
    }
    #region Gym Training

    /// <summary>
    /// The methods without a player argument use the keys Stamina, Defence and Strength, with
    /// defaults 50, 45 and 30. The per-player overloads append an underscore and the player number,
    /// and default to 50, 45 and 40.
    /// </summary>
    public static void setStamina()
    {
        PlayerPrefs.SetFloat("Stamina", PLAYER_STAMINA_VALUE);
    }

    /// <summary>
    /// The getters write into the static PLAYER_ fields instead of returning a value, so callers
    /// read the field after the call.
    /// </summary>
    public static void getStamina()
    {
        PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat("Stamina", 50);
    }

    public static void setDefence()
    {
        PlayerPrefs.SetFloat("Defence", PLAYER_DEFENCE_VALUE);
    }

    public static void getDefence()
    {
        PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence", 45);
    }

    public static void setStrength()
    {
        PlayerPrefs.SetFloat("Strength", PLAYER_STRENGTH_VALUE);
    }

    public static void getStrength()
    {
        PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength", 30);
    }

    /// <summary>
    /// Seeds the stats of players 1 to 10 from the Initial_ tables without calling Save. Running it
    /// again overwrites any trained values with the starting ones.
    /// </summary>
    public static void Initialise_PlayersValues()
    {
        Debug.Log("Initialising Stamina, Defence, Strength for all the players");

        // Players are numbered from 1, so i runs from 1 to 10 and reads array slot i-1. For i = 3,
        // Strength_3 gets 50, Defence_3 gets 40 and Stamina_3 gets 60.
        for (int i = 1; i <= 10; i++)
        {
            PlayerPrefs.SetFloat("Stamina_" + i.ToString(), Initial_StaminaValue[i - 1]);
            PlayerPrefs.SetFloat("Defence_" + i.ToString(), Initial_DefenceValue[i - 1]);
            PlayerPrefs.SetFloat("Strength_" + i.ToString(), Initial_StrengthValue[i - 1]);
        }
    }

    /// <summary>
    /// The per-player setters store the current static field under that player's key and save at
    /// once.
    /// </summary>
    public static void setStamina(int player)
    {
        PlayerPrefs.SetFloat("Stamina_" + player.ToString(), PLAYER_STAMINA_VALUE);
        PlayerPrefs.Save();
    }

    public static void getStamina(int player)
    {
        PLAYER_STAMINA_VALUE = PlayerPrefs.GetFloat("Stamina_" + player.ToString(), 50);
    }

    public static void setDefence(int player)
    {
        PlayerPrefs.SetFloat("Defence_" + player.ToString(), PLAYER_DEFENCE_VALUE);
        PlayerPrefs.Save();
    }

    public static void getDefence(int player)
    {
        PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("Defence_" + player.ToString(), 45);
    }

    public static void setStrength(int player)
    {
        PlayerPrefs.SetFloat("Strength_" + player.ToString(), PLAYER_STRENGTH_VALUE);
        PlayerPrefs.Save();
    }

    public static void getStrength(int player)
    {
        PLAYER_STRENGTH_VALUE = PlayerPrefs.GetFloat("Strength_" + player.ToString(), 40);
    }

    /// <summary>
    /// Uses the keys without a player number, which are separate from the per-player keys read by
    /// LoadAllGymValues.
    /// </summary>
    public static void loadAllPlayerGymValues()
    {
        getStamina();
        getDefence();
        getStrength();
    }

    /// <summary>
    /// Loads the three stats for GetSelectedPlayer(). When no player was ever selected, that call
    /// returns 0. Initialise_PlayersValues writes only players 1 to 10, so in that case the
    /// defaults 50, 45 and 40 apply.
    /// </summary>
    public static void LoadAllGymValues()
    {
        getStamina(GetSelectedPlayer());
        getDefence(GetSelectedPlayer());
        getStrength(GetSelectedPlayer());
    }

    #endregion

    #region Player Unlock

    /// <summary>
    /// The key is Player_ followed by the index, and IsPlayerUnlocked treats only a stored 1 as
    /// unlocked.
    /// </summary>
    public static void UnlockPlayer(int playerIndex)
    {
        PlayerPrefs.SetInt("Player_" + playerIndex, 1);
        PlayerPrefs.Save();
    }

    public static bool IsPlayerUnlocked(int playerIndex)
    {
        return PlayerPrefs.GetInt("Player_" + playerIndex, 0) == 1 ? true : false;
    }

    /// <summary>
    /// Writes Player_1 to Player_21 and the BoughtAll flag, saving on each pass of the loop.
    /// </summary>
    public static void UnlockAllPlayers()
    {
        for (int i = 1; i <= 21; i++)
        {
            PlayerPrefs.SetInt("Player_" + i, 1);

            PlayerPrefs.SetInt("BoughtAll", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// GetInt without a default returns 0, so this is false until UnlockAllPlayers has run. It does
    /// not look at the individual Player_ keys.
    /// </summary>
    public static bool AllPlayersUnlocked()
    {
        return PlayerPrefs.GetInt("BoughtAll") == 1 ? true : false;
    }

    #endregion

    /// <summary>
    /// Works with any key string. isItemUnlocked treats only a stored 1 as unlocked, and an unknown
    /// key reads as locked.
    /// </summary>
    public static void unlockItem(string key)
    {
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    public static bool isItemUnlocked(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1 ? true : false;
    }

    /// <summary>
    /// These store and return the raw int rather than a bool. wcQuitAndResetStaticVariables resets
    /// WorldCupUnlock to 0, and SuddenDeathQuitAndResetStaticVariables resets KO_Unlock to 0.
    /// </summary>
    public static void wcUnlock(int unlock)
    {
        PlayerPrefs.SetInt("WorldCupUnlock", unlock);
    }

    public static int isWC_Unlocked()
    {
        return PlayerPrefs.GetInt("WorldCupUnlock", 0);
    }

    public static void koUnlock(int unlock)
    {
        PlayerPrefs.SetInt("KO_Unlock", unlock);
    }

    public static int isKO_Unlocked()
    {
        return PlayerPrefs.GetInt("KO_Unlock", 0);
    }


    /// <summary>
    /// Selects the device language when its name matches an entry in lang. When nothing matches,
    /// the current Localization language and the stored MyLanguage value are left unchanged.
    /// </summary>
    public static void getSystemLanguage()
    {
        Debug.Log(Application.systemLanguage);
        for (int i = 0; i < lang.Length; i++)
        {
            // The comparison ignores case, so a system language of French matches the entry
            // FRENCH.
            if (Application.systemLanguage.ToString().ToLower() == lang[i].ToLower())
            {
                Localization.language = Application.systemLanguage.ToString().ToUpper();
                Localization.LoadAndSelect(Localization.language);
                // The stored index is the position in lang, so reordering lang changes which
                // language a saved MyLanguage value refers to. With French as the system language,
                // it stores 1.
                PlayerPrefs.SetInt("MyLanguage", i);
                Debug.Log("matched...: " + Localization.language);
            }
        }
    }

    public static void saveMyLanguage(int myLanguage)
    {
        PlayerPrefs.SetInt("MyLanguage", myLanguage);
    }

    public static int loadMyLanguage()
    {
        return PlayerPrefs.GetInt("MyLanguage", 0);
    }

    /// <summary>
    /// Clears only the round scores. The per-fight flags are reset separately by
    /// ResetNecessaryValues.
    /// </summary>
    public static void clearAllValues()
    {
        plRoundPoints.Clear();
        aiRoundPoints.Clear();
        totalPlayerPoints = 0f;
        totalAIPoints = 0f;
    }

    public static bool isSoundOn()
    {
        return 1 == PlayerPrefs.GetInt("soundEnabled", 1);
    }

    /// <summary>
    /// Saves at once, because the level, star and gym keys are all built from this number.
    /// </summary>
    public static void SetSelectedPlayer(int player)
    {
        PlayerPrefs.SetInt("SelectedPlayer", player);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// GetInt without a default returns 0 when no player has been stored.
    /// </summary>
    public static int GetSelectedPlayer()
    {
        return PlayerPrefs.GetInt("SelectedPlayer");
    }

    public static void SetSecondaryPlayer(int player)
    {
        PlayerPrefs.SetInt("SecondaryPlayer", player);
        PlayerPrefs.Save();
    }

    public static int GetSecondaryPlayer()
    {
        // Falls back to player 11 when no secondary player is stored.
        return PlayerPrefs.GetInt("SecondaryPlayer", 11);
    }

    /// <summary>
    /// The key embeds the selected player, so for player 3 the key is LevelCompletedByPlayer_3.
    /// Each player has their own progress, and an unset key reads as 0.
    /// </summary>
    public static void SetLevels_ForSelectedPlayer(int level)
    {
        PlayerPrefs.SetInt("LevelCompletedByPlayer_" + GetSelectedPlayer(), level);
    }

    public static int GetLevels_ForSelectedPlayer()
    {
        return PlayerPrefs.GetInt("LevelCompletedByPlayer_" + GetSelectedPlayer());
    }

    /// <summary>
    /// For level 2 and player 3 the key is StarsOfLevel_2SelectedPlayer3. The getter builds the
    /// same key and returns 0 when it is unset.
    /// </summary>
    public static void SetStarsOfLevel_ForSelectedPlayer(int stars, int level)
    {
        PlayerPrefs.SetInt("StarsOfLevel_" + level.ToString() + "SelectedPlayer" + GetSelectedPlayer(), stars);
        PlayerPrefs.Save();
    }

    public static int GetStarsOfLevel_ForSelectedPlayer(int level)
    {
        return PlayerPrefs.GetInt("StarsOfLevel_" + level.ToString() + "SelectedPlayer" + GetSelectedPlayer());
    }

    /// <summary>
    /// Reads the same ADS_KEY as shoudDisplayAds, and turnOffAds writes the same 0 as disableAds,
    /// so the two pairs are interchangeable.
    /// </summary>
    public static bool shouldDisplayAds()
    {
        return PlayerPrefs.GetInt("ADS_KEY", 1) == 1 ? true : false;
    }

    public static void turnOffAds()
    {
        PlayerPrefs.SetInt("ADS_KEY", 0);
        PlayerPrefs.Save();
    }

    #region GAME PLAY RECORDING

    public static void startRecording()
    {
    }

    public static void pauseRecording()
    {
    }

    public static void resumeRecording()
    {
    }

    public static void stopRecording()
    {
    }

    public static void showRecording()
    {
    }

    public static void thumbnailRecording()
    {
    }
    #endregion
	
	/// <summary>
	/// Writes without calling Save. getMaximumLevelPlayed returns 0 when nothing is stored.
	/// </summary>
	public static void saveMaximumLevelPlayed(int num)
    {
        PlayerPrefs.SetInt("MaximumLevelPlayed", num);
    }

    public static int getMaximumLevelPlayed()
    {
        return PlayerPrefs.GetInt("MaximumLevelPlayed", 0);
    }
	
	/// <summary>
	/// In-memory copies. The save and get methods neither read nor update them.
	/// </summary>
	public static int MaximumLevelPlayed = 0;
    public static int initialMaximumLevelPlayed = 0;
	
	/// <summary>
	/// The key ends with a space, and getinitialMaximumLevelPlayed spells it the same way, so both
	/// must change together.
	/// </summary>
	public static void saveinitialMaximumLevelPlayed(int num)
    {
        PlayerPrefs.SetInt("initialMaximumLevelPlayed ", num);
    }

    public static int getinitialMaximumLevelPlayed()
    {
        return PlayerPrefs.GetInt("initialMaximumLevelPlayed ", 0);
    }
}
