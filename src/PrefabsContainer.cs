using UnityEngine;

/// <summary>
/// Holds the menu prefabs set on it in the scene, so that menus can open one another.
/// </summary>
public class PrefabsContainer : MonoBehaviour
{
    public static PrefabsContainer instance;

    public GameObject ParentBoxerPrefab;
    public GameObject MainMenuPrefab;
    public GameObject clashModeMenu;
    public GameObject InsufficientAmountDialogue;
    public GameObject PlayerGymMenu;
    public GameObject PlayerSelectionMenuPrefab;

    void Awake()
    {
        instance = this;
    }
}
