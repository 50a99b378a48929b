using UnityEngine;

/// <summary>
/// The match: holds the fighters, the enemy and the ladder, starts the match with the necessary
/// values reset and full lives, and turns the arena's pick-up items off and on.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public enum GameCameraState
    {
        OWN_FOCUS,
        WEAPON_FOCUS
    }

    public static LevelManager instance;
    /// <summary>OWN_FOCUS follows the fighter; WEAPON_FOCUS follows the weapon CameraScript was given.</summary>
    public static GameCameraState cameraState;

    /// <summary>currentPlayer and player are the fighter now in the ring, which is priPlayer.</summary>
    public GameObject currentPlayer;
    public GameObject player;
    public GameObject priPlayer;
    public GameObject subPlayer;
    public GameObject enemy;
    /// <summary>The standing ladder, shown once a carried item is set up at the stair start.</summary>
    public GameObject ladder;
    public GameObject[] pickupItems;
    public bool substitute = false;
    public int totalSubstitions = 0;
    public float fullLife = 100f;

    void Awake()
    {
        instance = this;
        GameConstants.ResetNecessaryValues();
        GameConstants.playerLife = GameConstants.priPlayerLife = GameConstants.subPlayerLife = fullLife;
        GameConstants.enemyLife = GameConstants.priEnemyLife = GameConstants.subEnemyLife = fullLife;
        GameConstants.playerComboStamina = 0;
        GameConstants.priPlayer = currentPlayer = player = priPlayer;
        GameConstants.subPlayer = subPlayer;
        cameraState = GameCameraState.OWN_FOCUS;
    }

    public void Activate_PickupItems()
    {
        foreach (GameObject item in pickupItems)
        {
            item.SetActive(true);
        }
    }

    public void Deactivate_PickupItems()
    {
        foreach (GameObject item in pickupItems)
        {
            item.SetActive(false);
        }
    }
}
