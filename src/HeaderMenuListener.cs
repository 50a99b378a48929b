using UnityEngine;

/// <summary>
/// The header over the menus: shows the coins and the settings button.
/// </summary>
public class HeaderMenuListener : MonoBehaviour
{
    public UILabel coinsLabel;
    public GameObject settingButton;

    void Start()
    {
        updateCoins();
    }

    public void updateCoins()
    {
        coinsLabel.text = "" + GameConstants.getCoins();
    }

    public void disableSettingButton()
    {
        settingButton.SetActive(false);
    }
}
