/*
 * Dresses the player model at start. It reads the saved beard, moustache and hair names from
 * GameConstants; in the post-customization menu it applies the piece that matches the open
 * customize submenu. Hair prefabs are loaded from Resources and parented to the object tagged
 * PlayerHead, and clothing and skin textures are loaded by number onto shared materials. It then
 * shows one entry of Players, chosen from the SelectedPlayer preference, and pins the menu copy of
 * the player to a fixed position.
 */
using UnityEngine;

public class SetupMyPlayerScript : MonoBehaviour {
    GameObject PlayerHead;
    GameObject childPrefab;
    GameObject LeftHand;
    GameObject RightHand;
    string beard;
    string moustache;
    string hair;
    string leftGloves;
    string rightGloves;

    /// <summary>
    /// These static numbers become parts of resource paths, such as "Textures/Shorts/Shorts_" +
    /// shortNo, and keep their values across scenes.
    /// </summary>
    public static int beardNo;
    public static int moustacheNo;
    public static int hairNo;
    public static int gloveNo;
    public static int skinNo;
    public static int tattooNo;
    public static int shortNo;
    public static int shoesNo;
    public static int shirtNo;

	public Material OwnPlayerGlovesMaterial;
	public Material OwnPlayerBodyMaterial;
	public Material OwnPlayerTattooMaterial;
	public Material OwnPlayerShortsMaterial;
	public Material OwnPlayerShoesMaterial;
	public Material OwnPlayerShirtMaterial;

	public GameObject[] Players;
	public Avatar[] PlayersAvatar;
	int selectedPlayer;

    // Use this for initialization
    void Start ()
    {
        PlayerHead = GameObject.FindGameObjectWithTag("PlayerHead");

        beard = GameConstants.getBeard();
        moustache = GameConstants.getMoustache();
        hair = GameConstants.getHair();

        // The open submenu decides what is applied only in the post-custom menu; in any other
        // state only the saved hair is attached.
        if (MenuManager.state == MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
        {
            GameObject childPrefab;
            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU)
            {
                if (beardNo != 0)
                {
                }
                if (moustache != string.Empty)
                {
                }
                if (hair != string.Empty)
                {
                    // The instantiated copy is parented to the head so it moves with the head.
                    childPrefab = Instantiate(Resources.Load("Prefabs/Hair/" +hair)) as GameObject;
                    childPrefab.transform.parent = PlayerHead.transform;
                }
            }

            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
            {
                if (hair != string.Empty)
                {
                    childPrefab = Instantiate(Resources.Load("Prefabs/Hair/" +hair)) as GameObject;
                    childPrefab.transform.parent = PlayerHead.transform;
                }
                OwnPlayerShirtMaterial.mainTexture = Resources.Load("Textures/Shirt/Shirt_" + shirtNo) as Texture2D;
            }

            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU)
            {
                if (hairNo != 0)
                {
                    // The hair submenu shows the numbered choice hairNo in place of the saved hair
                    // name; 0 adds no hair.
                    childPrefab = Instantiate(Resources.Load("Prefabs/Hair/" + "Hair_" + hairNo)) as GameObject;
                    childPrefab.transform.parent = PlayerHead.transform;
                }
            }

            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU)
            {
                // The textures are set on Material assets, so every renderer that shares one of
                // these materials shows the change.
                OwnPlayerGlovesMaterial.mainTexture = Resources.Load("Textures/Gloves/gloves_" + gloveNo) as Texture2D;
            }
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU)
			{
				OwnPlayerShortsMaterial.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+shortNo) as Texture2D;
            }
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU)
			{
				OwnPlayerShoesMaterial.mainTexture = Resources.Load("Textures/Shoes/Shoes_"+shoesNo) as Texture2D;
            }
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU)
			{
				OwnPlayerTattooMaterial.mainTexture = Resources.Load("Textures/BodyTattoos/BodyTattoos_"+tattooNo) as Texture2D;
            }
			if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU)
			{
				OwnPlayerBodyMaterial.mainTexture = Resources.Load("Textures/SkinColor/Skin_"+skinNo) as Texture2D;
            }

            // In these clothing and skin submenus the saved hair is attached as well.
            if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU ||
                editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU ||
                editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU ||
                editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHOES_MENU ||
                editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SKIN_MENU)
            {
                if (hair != string.Empty)
                {
                    childPrefab = Instantiate(Resources.Load("Prefabs/Hair/" + hair)) as GameObject;
                    childPrefab.transform.parent = PlayerHead.transform;
                }
            }
        }
        else
        {
            if (hair != string.Empty) {
				GameObject childPrefab = Instantiate (Resources.Load ("Prefabs/Hair/" + hair)) as GameObject;
				childPrefab.transform.parent = PlayerHead.transform;
            }
        }
		
		// SelectedPlayer counts from 1 and defaults to 1. On the map, a locked choice falls back
		// to player 1.
		selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer", 1);
		
		if(MenuManager.state == MenuManager.MenuState.MAP){
			if(GameConstants.IsPlayerUnlocked(selectedPlayer)){
				SelectPlayer();
			}else{
				selectedPlayer = 1;
				SelectPlayer();
			}
		}else{
			selectedPlayer = PlayerPrefs.GetInt("SelectedPlayer", 1);
			SelectPlayer();
		}

    }

	void SelectPlayer(){
		for (int i = 0; i < Players.Length; i++) {
			// Turns the 1-based choice into an index: choice 2 turns on Players[1] and turns every
			// other entry off. A value outside the array leaves all of them off.
			if(i == (selectedPlayer-1)){
				Players[i].gameObject.SetActive(true);	
			}else{
				Players[i].gameObject.SetActive(false);	
			}
		}
	}
	

    // Update is called once per frame
    void Update () {
	    // Keeps the menu player at (0, -0.22, 0) every frame.
	    if(gameObject.name.Equals("Player_Menu")){
            gameObject.transform.position = new Vector3(0, -0.22f, 0);
        }
    }
}
