using UnityEngine;

/// <summary>
/// Holds the menu and the sub-menu that are current; the menu scripts set them when they open and
/// read them to choose what to show.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public enum MenuState
    {
        CLASH_MENU,
        CUSTOMIZE_MENU,
        MAP,
        PLAYER_POSTCUSTOM_MENU,
        VERSUS_MENU
    }

    public enum SubMenuState
    {
        CUSTOM_PLAYER,
        VERSUS
    }

    public static MenuState state;
    public static SubMenuState subState;
}
