using UnityEngine;

/// <summary>
/// Holds the item being edited in the edit screen, which the post-customise menu applies.
/// </summary>
public class editPlayerMenuListener : MonoBehaviour
{
    public enum customPlayerMenuState
    {
        BEARD_MENU,
        MOUSTACHE_MENU,
        HAIR_MENU,
        GLOVE_MENU,
        SHORTS_MENU,
        SHOES_MENU,
        TATTOO_MENU,
        SKIN_MENU
    }

    public static customPlayerMenuState customMenuState;
}
