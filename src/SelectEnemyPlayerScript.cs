/*
 * Builds the versus screen for the opponent side of a match. On wake it picks a primary and a
 * substitute opponent number and spawns a model for each under a new parent box. It then fills the
 * header labels, flag and stat bars, and slides both menu players in. In map matches the numbers
 * come from the map level and from random draws that avoid the player's own two picks; in other
 * modes they are read back from ControllerScript. The up and down handlers step the primary
 * through numbers 1 to 8, replacing the box kept at child index 0, pricing it and showing a buy
 * button for locked ones. Starting the match writes both numbers back to ControllerScript, while
 * going back rebuilds the previous menu for the current mode, and both destroy the whole menu
 * root.
 */
using UnityEngine;

public class SelectEnemyPlayerScript : MonoBehaviour
{
	/// <summary>
	/// Optional: Awake records its position only when an object tagged MenuPlayer exists, and
	/// transformPlayers skips it otherwise.
	/// </summary>
	GameObject myPlayer;
	GameObject opponentPlayer;
	/// <summary>
	/// Holds the most recently spawned box, because each spawn reassigns it; after Awake it refers
	/// to the substitute's box.
	/// </summary>
	GameObject parentBox;
	/// <summary>
	/// Start positions are captured once in Awake. transformPlayers always tweens back to these, so
	/// repeated calls return both players to the same spots instead of drifting by the offsets.
	/// </summary>
	Vector3 player;
	Vector3 aiPlayer;

	public UILabel team1Name;
	public UILabel team2Name;
	public Avatar oppAvatar;
	public UnityEngine.Avatar oldAvatar;
	public RuntimeAnimatorController rac;
	public GameObject buyButtonWidget;
	/// <summary>
	/// Primary opponent number. Both branches of Awake replace this default, and browsing wraps it
	/// at 1 and 8.
	/// </summary>
	public int playerNum = 8;
	
	/// <summary>
	/// Set only by updateEnemyPrice, so it stays 0 until the first browse step; the buy button
	/// stays hidden until then.
	/// </summary>
	private int playerPrice;
	public int subPlayerNum = 2;
	private bool enemyinstantiated;

	public UILabel playerPriceLabel;
	public UISprite team1Flag;
	public UISprite team2Flag;
	public UILabel RankLabel;
	public UILabel RankText;
	public UISlider staminaSlider;
	public UISlider powerSlider;
	public UISlider defenseSlider;
	public UISlider quicknessSlider;

	public UILabel staminaVal;
	public UILabel powerVal;
	public UILabel defenseVal;
	public UILabel quicknessVal;
	
	private int randonmAnimationCount;
	public AudioClip swipeSound;
	public GameObject nextButton;
	public GameObject PlayerChangeButtons;
	public Material opponentsShortsMaterial;
	/// <summary>
	/// Assigned in Awake, so it points at the most recently woken instance.
	/// </summary>
	public static SelectEnemyPlayerScript Share;
	


	/// <summary>
	/// Order matters here: the opponent and menu-player positions are captured before any spawn,
	/// because InstantiateEnemy ends with transformPlayers, which offsets and tweens from those
	/// saved positions.
	/// </summary>
	void Awake()
	{
		Share = this;
		GameConstants.loadMySelectedTeam ();
		oldAvatar = gameObject.GetComponent<Animator>().avatar;
		buyButtonWidget.SetActive(false);

		if (GameObject.FindGameObjectWithTag ("Header") != null) {
						GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().disableSettingButton ();
				}

		myPlayer = GameObject.FindGameObjectWithTag("MenuPlayer");
		if (myPlayer) {
			player = myPlayer.transform.position;
		} 
		
		// Unlike the menu player, this result is used without a check, so an object tagged
		// OponentTeam must be in the scene.
		opponentPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
		aiPlayer = opponentPlayer.transform.position;

		MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		ControllerScript.team1 = GameConstants.mySelectedTeam;

		// Map mode draws and spawns the primary before drawing the substitute, because
		// randomSecondaryEnemy excludes the current playerNum.
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH && !enemyinstantiated) {
			PlayerChangeButtons.SetActive(false);
						randomPrimaryEnemy ();
						enemyinstantiated = true;
						PlayerChangeButtons.SetActive(false);
						// Only team2Name lasts from these three lines: in map mode
						// InstantiateEnemy then sets RankLabel to the level and the flag to 31
						// minus the level, but leaves team2Name alone.
						team2Name.text = ControllerScript.getPlayerNameInt (GameConstants.MapLevelNo);
						RankLabel.text = " " + playerNum;
						team2Flag.spriteName = ControllerScript.getTeamNameInt (playerNum);
						InstantiateEnemy ();
						randomSecondaryEnemy ();
						InstantiateSubstituteEnemy ();
				} else {
						// Other modes reuse the opponent numbers stored in ControllerScript.
						playerNum = ControllerScript.team2;
						subPlayerNum = ControllerScript.secTeam2;
						InstantiateEnemy ();
						InstantiateSubstituteEnemy ();
				}
		
		team1Name.text = GameConstants.getPlayerName ();
		team1Flag.spriteName = ControllerScript.getTeamNameInt (ControllerScript.team1);

		playerEffects ();
	}
	
	int MapNoPlayer;
	
	/// <summary>
	/// The level's remainder by 20 picks the opponent; for example, level 27 gives 7. If 7 is the
	/// player's selected or secondary pick, it is rerolled from 1 to 20 (the int form of
	/// Random.Range excludes 21) until it differs. Levels that are multiples of 20, including 0,
	/// draw at random from the start.
	/// </summary>
	private void randomPrimaryEnemy() {
		if (GameConstants.MapLevelNo % 20 != 0) {
			// Mod level number by 20
			playerNum = GameConstants.MapLevelNo % 20;
			// Limit it to 1 to 20 and make it player
			// Also make sure th one enemy doesn't appear twice

			if (playerNum == GameConstants.GetSelectedPlayer () || playerNum == GameConstants.GetSecondaryPlayer ()) {
				int rand = Random.Range (1, 21);
				while (rand == GameConstants.GetSelectedPlayer () || rand == GameConstants.GetSecondaryPlayer ())
					rand = Random.Range (1, 21);
				playerNum = rand;
			}


		} else {
			// Random is random
			int rand = Random.Range (1, 21);
						// At most two of the twenty values are excluded, so the reroll loop ends
						// with probability one.
						while (rand == GameConstants.GetSelectedPlayer () || rand == GameConstants.GetSecondaryPlayer ())
								rand = Random.Range (1, 21);
						playerNum = rand;
		}
	}
	
	/// <summary>
	/// Both branches give a number from 1 to 20 that differs from both player picks and from
	/// playerNum, so the primary must already be chosen. The first branch makes one plain draw
	/// before falling into the same reroll loop.
	/// </summary>
	private void randomSecondaryEnemy() {
		if (GameConstants.MapLevelNo % 20 != 0) {
			subPlayerNum = Random.Range (1, 21);
			
			// Also make sure th one enemy doesn't appear twice
			if (subPlayerNum == GameConstants.GetSelectedPlayer () || subPlayerNum == GameConstants.GetSecondaryPlayer () || subPlayerNum == playerNum) {
				int rand = Random.Range (1, 21);
				while (rand == GameConstants.GetSelectedPlayer () || rand == GameConstants.GetSecondaryPlayer () || rand == playerNum)
					rand = Random.Range (1, 21);
				subPlayerNum = rand;
			}
			
			Debug.Log ("subplayer:" + subPlayerNum);
			
		} else {
			// Random is random
			int rand = Random.Range (1, 21);
			while (rand == GameConstants.GetSelectedPlayer () || rand == GameConstants.GetSecondaryPlayer () || rand == playerNum) 
				rand = Random.Range (1, 21);
			subPlayerNum = rand;
		}
	}

	// Use this for initialization
	void Start () {
				// Resets time scale to 1 so time-scaled animation and tweens run at normal speed
				// on this screen.
				Time.timeScale = 1;
	}

		/// <summary>
		/// Stops an iTween on this object, if there is one, and replays the slide-in of both
		/// players from their offsets.
		/// </summary>
		void checkTweening()
		{
				if (GetComponent<iTween>()) 
				{
						GetComponent<iTween>().enabled = false;
						transformPlayers();
				 }
		}

	void InstantiateEnemy() 
	{

		// Each call creates a new parent box under this object. Browsing later destroys child 0,
		// so the primary box is kept first, ahead of the substitute's.
		parentBox = Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
		parentBox.transform.parent = gameObject.transform;
		parentBox.transform.SetAsFirstSibling();
		// The primary box sits at z -0.01; the substitute's box uses z -0.21 and a slightly
		// smaller x, so the two stand apart.
		parentBox.transform.localScale = new Vector3(0.9f, 0.9f, 1);
		parentBox.transform.localPosition = new Vector3(0.35f, 0.61f, -0.01f);
		parentBox.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		
		// Every number that can be drawn needs a prefab at Resources/Prefabs/Opponent/Opponent_N.
		// If one is missing, Resources.Load returns null and Instantiate throws.
		enemy = Instantiate(Resources.Load("Prefabs/Opponent/Opponent_" + playerNum)) as GameObject;
		GameConstants.primEnemyNum = playerNum;
		enemy.name = "mixamorig:Hips";
		enemy.transform.parent = parentBox.transform;
		enemy.transform.localScale = new Vector3(0.8372937f,0.8372937f,0.8372937f);
		enemy.transform.localPosition = new Vector3(0f, 1.11f, 0f);
		enemy.transform.eulerAngles = new Vector3(0f, 0.0001f, 0f);

		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
			RankText.text = "Level";
			RankLabel.text = ""+GameConstants.MapLevelNo;
			// Map-mode flags count down from 31; for example, level 5 shows the flag for 26.
			team2Flag.spriteName = ControllerScript.getTeamNameInt(31-GameConstants.MapLevelNo);
		} else {
			RankText.text = "rank";
			RankLabel.text = ""+playerNum;
			team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
			team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
		}

		// This call must come before the labels below, which read the stat values setupEnemy
		// writes into GameConstants.
		setupEnemy(playerNum);
		// The label's current text becomes its localization key, and Localization is reloaded so
		// the text is translated again.
		RankText.GetComponent<UILocalize>().key = RankText.text;
		Localization.LoadAndSelect (Localization.language);

		staminaVal.text = ""+GameConstants.ENEMY_STAMINA_VALUE;
		powerVal.text = ""+GameConstants.ENEMY_STRENGTH_VALUE;
		defenseVal.text = ""+GameConstants.ENEMY_DEFENCE_VALUE;
		quicknessVal.text = ""+GameConstants.ENEMY_QUICKNESS_VALUE;

		// Sliders take a fraction, so a stat of 75 becomes 0.75. Map stats rise by 2 per level:
		// level 35 gives 100, and higher levels give values above 1.
		staminaSlider.value = GameConstants.ENEMY_STAMINA_VALUE/100f;
		powerSlider.value = GameConstants.ENEMY_STRENGTH_VALUE/100f;
		defenseSlider.value = GameConstants.ENEMY_DEFENCE_VALUE/100f;
		quicknessSlider.value = GameConstants.ENEMY_QUICKNESS_VALUE/100f;

		// The opponent model takes the box's controller, and Rebind makes the box Animator resolve
		// its bindings again now that the model is its child.
		enemy.GetComponent<Animator>().runtimeAnimatorController = parentBox.GetComponent<Animator>().runtimeAnimatorController;
		parentBox.GetComponent<Animator>().Rebind();
		// Each spawn replays the slide-in of both menu players.
		transformPlayers();

	}

		/// <summary>
		/// Same spawn as the primary but without SetAsFirstSibling, so this box is placed after the
		/// primary's and is not the child that browsing removes.
		/// </summary>
		void InstantiateSubstituteEnemy() 
		{
				
				parentBox = Instantiate(PrefabsContainer.instance.ParentBoxerPrefab);
				parentBox.transform.parent = gameObject.transform;
				parentBox.transform.localScale = new Vector3(0.9f, 0.9f, 1);
				parentBox.transform.localPosition = new Vector3(-0.05f, 0.61f, -0.21f);
				parentBox.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				
				enemy = Instantiate(Resources.Load("Prefabs/Opponent/Opponent_" + subPlayerNum)) as GameObject;
				GameConstants.subEnemyNum = subPlayerNum;
				enemy.name = "mixamorig:Hips";
				enemy.transform.parent = parentBox.transform;
				enemy.transform.localScale = new Vector3(0.8372937f,0.8372937f,0.8372937f);
				enemy.transform.localPosition = new Vector3(0f, 1.11f, 0f);
				enemy.transform.eulerAngles = new Vector3(0f, 0.0001f, 0f);
				
				// These header fields are filled from playerNum, not subPlayerNum, so the rank,
				// flag and name still show the primary.
				if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
						RankText.text = "Level";
						RankLabel.text = ""+GameConstants.MapLevelNo;
						team2Flag.spriteName = ControllerScript.getTeamNameInt(31-GameConstants.MapLevelNo);
				} else {
						RankText.text = "rank";
						RankLabel.text = ""+playerNum;
						team2Flag.spriteName = ControllerScript.getTeamNameInt(playerNum);
						team2Name.text = ControllerScript.getPlayerNameInt(playerNum);
				}
				
				// Overwrites the GameConstants enemy stats with the substitute's values. The stat
				// labels and sliders are not refreshed here, so they keep showing the primary's
				// values.
				setupEnemy(subPlayerNum);
				RankText.GetComponent<UILocalize>().key = RankText.text;
				Localization.LoadAndSelect (Localization.language);

				enemy.GetComponent<Animator>().runtimeAnimatorController = parentBox.GetComponent<Animator>().runtimeAnimatorController;
				parentBox.GetComponent<Animator>().Rebind();
				transformPlayers();

		}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Map mode ignores the number and scales with level: level 10 gives 50 defence, stamina and
	/// strength and 35 quickness. Otherwise the table below is used, and numbers without a case,
	/// such as 16 to 20, keep the values left by the previous call.
	/// </summary>
	private void setupEnemy(int OpponentNumber) {
		if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
			GameConstants.ENEMY_DEFENCE_VALUE 	= 30+(GameConstants.MapLevelNo*2);
			GameConstants.ENEMY_STAMINA_VALUE 	= 30+(GameConstants.MapLevelNo*2);
			GameConstants.ENEMY_STRENGTH_VALUE  = 30+(GameConstants.MapLevelNo*2);
			GameConstants.ENEMY_QUICKNESS_VALUE = 15+(GameConstants.MapLevelNo*2);
		}
		else {
			Debug.Log ("//setupEnemy*******:"+ OpponentNumber);
			
			// Several entries share identical values (14 and 15; 8, 12 and 13; 0, 1 and 3), so
			// editing one case does not change the others.
			switch(OpponentNumber){
			case 15:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 90;
				GameConstants.ENEMY_STAMINA_VALUE 	= 85;
				GameConstants.ENEMY_STRENGTH_VALUE  = 90;
				GameConstants.ENEMY_QUICKNESS_VALUE = 75;
				break;
			case 14:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 90;
				GameConstants.ENEMY_STAMINA_VALUE 	= 85;
				GameConstants.ENEMY_STRENGTH_VALUE  = 90;
				GameConstants.ENEMY_QUICKNESS_VALUE = 75;
				break;
			case 13:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 75;
				GameConstants.ENEMY_STAMINA_VALUE 	= 85;
				GameConstants.ENEMY_STRENGTH_VALUE  = 75;
				GameConstants.ENEMY_QUICKNESS_VALUE = 70;
				break;
			case 12:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 75;
				GameConstants.ENEMY_STAMINA_VALUE 	= 85;
				GameConstants.ENEMY_STRENGTH_VALUE  = 75;
				GameConstants.ENEMY_QUICKNESS_VALUE = 70;
				break;
			case 11:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 60;
				GameConstants.ENEMY_STAMINA_VALUE 	= 70;
				GameConstants.ENEMY_STRENGTH_VALUE  = 50;
				GameConstants.ENEMY_QUICKNESS_VALUE = 55;
				break;
			case 10:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 80;
				GameConstants.ENEMY_STAMINA_VALUE 	= 75;
				GameConstants.ENEMY_STRENGTH_VALUE  = 80;
				GameConstants.ENEMY_QUICKNESS_VALUE = 75;
				break;
			case 9:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 72;
				GameConstants.ENEMY_STAMINA_VALUE 	= 70;
				GameConstants.ENEMY_STRENGTH_VALUE  = 65;
				GameConstants.ENEMY_QUICKNESS_VALUE = 67;
				break;
			case 8:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 75;
				GameConstants.ENEMY_STAMINA_VALUE 	= 85;
				GameConstants.ENEMY_STRENGTH_VALUE  = 75;
				GameConstants.ENEMY_QUICKNESS_VALUE = 70;
				break;
			case 7:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 70;
				GameConstants.ENEMY_STAMINA_VALUE 	= 80;
				GameConstants.ENEMY_STRENGTH_VALUE  = 60;
				GameConstants.ENEMY_QUICKNESS_VALUE = 60;
				break;
			case 6:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 65;
				GameConstants.ENEMY_STAMINA_VALUE 	= 65;
				GameConstants.ENEMY_STRENGTH_VALUE  = 60;
				GameConstants.ENEMY_QUICKNESS_VALUE = 60;
				break;
			case 5:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 50;
				GameConstants.ENEMY_STAMINA_VALUE 	= 60;
				GameConstants.ENEMY_STRENGTH_VALUE  = 40;
				GameConstants.ENEMY_QUICKNESS_VALUE = 50;
				break;
			case 4:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 45;
				GameConstants.ENEMY_STAMINA_VALUE 	= 40;
				GameConstants.ENEMY_STRENGTH_VALUE  = 30;
				GameConstants.ENEMY_QUICKNESS_VALUE = 45;
				break;
			case 3:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 40;
				GameConstants.ENEMY_STAMINA_VALUE 	= 30;
				GameConstants.ENEMY_STRENGTH_VALUE  = 25;
				GameConstants.ENEMY_QUICKNESS_VALUE = 40;
				break;
			case 2:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 30;
				GameConstants.ENEMY_STAMINA_VALUE 	= 40;
				GameConstants.ENEMY_STRENGTH_VALUE  = 35;
				GameConstants.ENEMY_QUICKNESS_VALUE = 40;
				break;
			case 1:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 40;
				GameConstants.ENEMY_STAMINA_VALUE 	= 30;
				GameConstants.ENEMY_STRENGTH_VALUE  = 25;
				GameConstants.ENEMY_QUICKNESS_VALUE = 40;
				break;
			case 0:
				GameConstants.ENEMY_DEFENCE_VALUE 	= 40;
				GameConstants.ENEMY_STAMINA_VALUE 	= 30;
				GameConstants.ENEMY_STRENGTH_VALUE  = 25;
				GameConstants.ENEMY_QUICKNESS_VALUE = 40;
				break;
			}
		}
	}
	
	/// <summary>
	/// The last spawned opponent model; like parentBox, each spawn reassigns it.
	/// </summary>
	private GameObject enemy;
	/// <summary>
	/// Steps the primary through 8, 7 and so on down to 1, then wraps from 1 back to 8.
	/// </summary>
	public void buttonUpClicked ()
	{
		if( playerNum > 1 )
		{

			// Destroy is deferred to the end of the frame, so the old box is still child 0 while
			// InstantiateEnemy runs. SetAsFirstSibling moves the new box ahead of it, keeping the
			// primary at index 0 once the old box is gone.
			Destroy (gameObject.transform.GetChild (0).gameObject);
			playerNum--;
			InstantiateEnemy ();
			updateEnemyPrice();
			updateLanguage();
		} 
		else
		{
			playerNum = 8;
			updateEnemyPrice();
			Destroy (gameObject.transform.GetChild (0).gameObject);
			InstantiateEnemy();
			updateLanguage();
		}

		// Number 8 never shows the buy button; the others show it while Opponent_N is not
		// unlocked.
		if( playerNum != 8)
		{
			 if(GameConstants.isItemUnlocked("Opponent_" +playerNum))
			 {
			 	buyButtonWidget.SetActive(false);
			 }
			 else
			 {
			 	buyButtonWidget.SetActive(true);
			 }

		}
		else
		{
			buyButtonWidget.SetActive(false);
		}

		// Spawns one hit effect per browse step.
		playerEffects();
	}

	private void transformPlayers()
	{
		if(myPlayer)
		{
			// Snaps the player +2 on x and -4 on z from its saved spot, then tweens it home over
			// 0.175 seconds. The opponent below starts at -12 on x and -3 on z.
			myPlayer.transform.position = new Vector3(player.x + 2, player.y, player.z- 4);
			iTween.MoveTo(myPlayer, iTween.Hash("x", player.x, "z", player.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f));
		}

		if(opponentPlayer)
		{
			opponentPlayer.transform.position = new Vector3( aiPlayer.x - 12, aiPlayer.y, aiPlayer.z - 3);
			iTween.MoveTo(opponentPlayer, iTween.Hash("x", aiPlayer.x, "z", aiPlayer.z, "easetype", iTween.EaseType.easeInOutSine, "time", 0.175f));
		}


	}

	/// <summary>
	/// Mirror of buttonUpClicked: steps 1, 2 and so on up to 8, then wraps to 1. Any number of 8 or
	/// more, including one above 8 read from ControllerScript.team2, goes to 1.
	/// </summary>
	public void buttonDownClicked ()
	{
		if ( playerNum < 8 )
		{
			Destroy (gameObject.transform.GetChild (0).gameObject);
			playerNum++;
			InstantiateEnemy ();
			updateEnemyPrice();
			updateLanguage();
		} 
		else
		{
			playerNum = 1;
			updateEnemyPrice();
			Destroy (gameObject.transform.GetChild (0).gameObject);
			InstantiateEnemy();
			updateLanguage();
		}

		if( playerNum != 8)
		{
			 if(GameConstants.isItemUnlocked("Opponent_" +playerNum))
			 {
			 	buyButtonWidget.SetActive(false);
			 }
			 else
			 {
			 	buyButtonWidget.SetActive(true);
			 }

		}
		else
		{
			buyButtonWidget.SetActive(false);
		}

		playerEffects();

	} 

	/// <summary>
	/// Stores both numbers in the same ControllerScript fields that Awake reads outside map mode,
	/// then loads gameplay and destroys the menu root.
	/// </summary>
	public void startMatchButtonClicked ()
	{
		ControllerScript.team2 = playerNum;
		ControllerScript.secTeam2 = subPlayerNum;
		ControllerScript.LoadGamePlayScene ();
		Destroy (transform.root.gameObject);
	}

	public void backButtonClicked ()
	{
				if (GameConstants.mode == GameConstants.GameMode.QUICK_MATCH) {
						Instantiate (PrefabsContainer.instance.MainMenuPrefab);
				}

				if (GameConstants.mode == GameConstants.GameMode.MAP_MATCH) {
						ControllerScript.loadMapScene ();
				}

				// Map and quick match are handled by the separate ifs above; this chain covers the
				// other modes.
				if (GameConstants.mode == GameConstants.GameMode.CLASHMODE) {
						Instantiate (PrefabsContainer.instance.clashModeMenu);
				} else if (GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH) {
						Instantiate (Resources.Load ("Menus/SuddenDeathTournament"));
				} else if (GameConstants.mode == GameConstants.GameMode.LEAGUE) {
						Instantiate (Resources.Load ("Menus/CountrySelectionMenu"));
				} else if (GameConstants.mode == GameConstants.GameMode.WORLDCUP) {
						Instantiate (Resources.Load ("Menus/wcGroupStage"));
				}

				// The root is destroyed after the next menu is created, and the header's coin
				// label is refreshed only if a header exists.
				Destroy (transform.root.gameObject);
				if (GameObject.FindGameObjectWithTag ("Header") != null) {
						GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
				}
		}

	/// <summary>
	/// Uses the price that updateEnemyPrice last set for the current playerNum.
	/// </summary>
	public void buyButtonClicked()
	{
		if (GameConstants.getCoins() >= playerPrice) {
			GameConstants.updateCoins(GameConstants.getCoins() - playerPrice);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem( "Opponent_"+playerNum);
            buyButtonWidget.SetActive(false);
		}
		
		else
		{
			// The shortfall is stored for the dialog; for example, a price of 500 with 320 coins
			// gives 180.
			GameConstants.neededCoins = playerPrice - GameConstants.getCoins();
			// Each failed purchase subscribes once: a handler left by a closed dialog is taken off
			// first, and the handler unsubscribes itself on confirm or when this menu is destroyed.
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked-= AlertDialogConfirmButtonClicked;
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked+= AlertDialogConfirmButtonClicked;
			InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
			AlertDialogManager.enableCloseButton=true;
			Instantiate(PrefabsContainer.instance.InsufficientAmountDialogue);

		}
	}

	void AlertDialogConfirmButtonClicked()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked-= AlertDialogConfirmButtonClicked;
	}

	/// <summary>
	/// Removing a handler that is not subscribed has no effect, so this is harmless when no
	/// purchase failed.
	/// </summary>
	void OnDestroy()
	{
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked-= AlertDialogConfirmButtonClicked;
	}


	private void updateEnemyPrice()
	{
		// unlockEnemyPrice is indexed directly by playerNum, so it needs an entry for every number
		// browsing can reach, up to index 8; otherwise it throws IndexOutOfRangeException.
		playerPrice = itemsPriceMenu.unlockEnemyPrice[playerNum];
		playerPriceLabel.text = ""+playerPrice; 
	}
	
	private void updateLanguage()
	{
	}
	
	/// <summary>
	/// Adds a component of the original's runtime type to destination and copies only its public
	/// fields by reflection; properties are not copied. It also destroys this object's own
	/// Animator, whatever the original is.
	/// </summary>
	Component CopyComponent(Component original, GameObject destination)
	{
		System.Type type = original.GetType();
		Destroy( gameObject.GetComponent<Animator>() );

		Component copy = destination.AddComponent(type);

		System.Reflection.FieldInfo[] fields = type.GetFields();

		foreach (System.Reflection.FieldInfo field in fields)
		{
			field.SetValue(copy, field.GetValue(original));
		}
		return copy;
	}

	void playerEffects()
	{
		// Draws 0 to 7 and folds 2 to 5 into 1, so HitEffect1 appears with a chance of 5/8 and
		// HitEffect0, 6 and 7 with 1/8 each. Each of those must exist under Resources/Effects.
		int eff = Random.Range (0, 8);				   
		if (eff > 1 && eff < 6)
			eff = 1;
		GameObject effect = Instantiate(Resources.Load("Effects/HitEffect"+eff)) as GameObject;
		// Layer 5 is Unity's built-in UI layer.
		effect.layer =5;
		// Places the effect half a unit above and to the right of the change buttons on x and y
		// and one unit lower on z. This works even when the buttons are inactive, since their
		// transform is still readable.
		effect.transform.position = new Vector3( PlayerChangeButtons.transform.position.x+0.5f,  PlayerChangeButtons.transform.position.y+0.5f,  PlayerChangeButtons.transform.position.z-1.0f);
	}
}
