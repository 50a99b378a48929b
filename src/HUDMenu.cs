using UnityEngine;

/// <summary>
/// The match HUD: the combo bar shows GameConstants.playerComboStamina (0 to 1), and the joystick is
/// hidden and shown around a substitution.
/// </summary>
public class HUDMenu : MonoBehaviour
{
    public static HUDMenu Share;

    public UISlider playerComboBar;
    public GameObject joystick;

    void Awake()
    {
        Share = this;
    }

    void Update()
    {
        playerComboBar.value = GameConstants.playerComboStamina;
    }

    public void HideJoystick()
    {
        joystick.SetActive(false);
    }

    public void ShowJoystick()
    {
        joystick.SetActive(true);
    }
}
