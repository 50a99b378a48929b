/*
 * Fills the player profile UI with the player name, the stamina, defence and strength sliders with
 * their numbers, and the win percentage. Start and LoadGymValues both reload the gym values
 * through GameConstants and redraw the same widgets, so LoadGymValues can be called later to
 * refresh the panel. The two button handlers set the menu sub-state, spawn another menu prefab and
 * destroy this menu's root object.
 */
using UnityEngine;

public class SetupMyPlayerValues : MonoBehaviour
{
    public UILabel playerName;
    public UILabel enemyName;
    public UISprite playerNationality;
    public UISprite enemyFlag;
    public UISlider PlayerStamina;
    public UISlider PlayerDefence;
    public UISlider PlayerStrength;
    public UILabel PlayerStaminaVal;
    public UILabel PlayerDefenceVal;
    public UILabel PlayerStrengthVal;

    public UILabel percentageSliderLabel;
    public UISlider progressSlider;
    /// <summary>
    /// Only the first instance to start is stored here.
    /// </summary>
    public static SetupMyPlayerValues share;
    float winPercentage;
    // Use this for initialization
    void Start()
    {
        if (share == null)
        {
            share = this;
        }

        GameConstants.LoadAllGymValues();

        if (playerName != null)
        {
            playerName.text = "" + GameConstants.getPlayerName();
        }

        // Stats are on a 0-100 scale and the sliders take 0-1, so a stamina of 45 gives a slider
        // value of 0.45 and the label "45".
        PlayerStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100f;
        PlayerStaminaVal.text = "" + GameConstants.PLAYER_STAMINA_VALUE;
        PlayerDefence.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f;
        PlayerDefenceVal.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
        PlayerStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f;
        PlayerStrengthVal.text = "" + GameConstants.PLAYER_STRENGTH_VALUE;

        float totalMatchesWon = GameConstants.totalNumberOfMatchesWon();
        float totalMatchesPlayed = GameConstants.totalNumberOfMatchesPlayed();
        // With no matches played the percentage is set to 0 and no division happens. Otherwise
        // both counts are floats, so 3 wins in 4 matches gives 75, shown as "75%" and as a slider
        // value of 0.75.
        if (totalMatchesPlayed <= 0)
        {
            winPercentage = 0;
            progressSlider.value = winPercentage / 100;
            percentageSliderLabel.text = winPercentage.ToString("f0") + "%";

        }
        else {
            winPercentage = (totalMatchesWon / totalMatchesPlayed) * 100;
            percentageSliderLabel.text = winPercentage.ToString("f0") + "%";
            progressSlider.value = winPercentage / 100;
        }
      
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Does the same steps as Start, except that it does not set share.
    /// </summary>
    public void LoadGymValues()
    {
        GameConstants.LoadAllGymValues();

        PlayerStamina.value = GameConstants.PLAYER_STAMINA_VALUE / 100f;
        PlayerStaminaVal.text = "" + GameConstants.PLAYER_STAMINA_VALUE;
        PlayerDefence.value = GameConstants.PLAYER_DEFENCE_VALUE / 100f;
        PlayerDefenceVal.text = "" + GameConstants.PLAYER_DEFENCE_VALUE;
        PlayerStrength.value = GameConstants.PLAYER_STRENGTH_VALUE / 100f;
        PlayerStrengthVal.text = "" + GameConstants.PLAYER_STRENGTH_VALUE;

        float totalMatchesWon = GameConstants.totalNumberOfMatchesWon();
        float totalMatchesPlayed = GameConstants.totalNumberOfMatchesPlayed();
        if (totalMatchesPlayed <= 0)
        {
            winPercentage = 0;
            progressSlider.value = winPercentage / 100;
            percentageSliderLabel.text = winPercentage.ToString("f0") + "%";

        }
        else {
            winPercentage = (totalMatchesWon / totalMatchesPlayed) * 100;
            percentageSliderLabel.text = winPercentage.ToString("f0") + "%";
            progressSlider.value = winPercentage / 100;
        }
    }


    #region CUSTOM PLAYER BUTTONS
    
    /// <summary>
    /// Sets subState to CUSTOM_PLAYER from the customize menu and to VERSUS from any other menu. It
    /// then creates the gym menu and destroys the whole hierarchy this menu belongs to.
    /// </summary>
    public void playerGymButton()
    {
        if (MenuManager.state == MenuManager.MenuState.CUSTOMIZE_MENU)
        {
            MenuManager.subState = MenuManager.SubMenuState.CUSTOM_PLAYER;
        }
        else {
            MenuManager.subState = MenuManager.SubMenuState.VERSUS;
        }
        
        GameObject.Instantiate(PrefabsContainer.instance.PlayerGymMenu);
        GameObject.Destroy(transform.root.gameObject);
    }

    public void editPlayerButton()
    {
        MenuManager.subState = MenuManager.SubMenuState.VERSUS;
        GameObject.Instantiate(PrefabsContainer.instance.PlayerSelectionMenuPrefab);
        GameObject.Destroy(transform.root.gameObject);
    }
    #endregion
}
