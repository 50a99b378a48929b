using UnityEngine;

/// <summary>
/// Hands the match to the fighter that switchPlayers brought into the ring.
/// </summary>
public class SubstitutePlayerManager : MonoBehaviour
{
    public static SubstitutePlayerManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Called once LevelManager's priPlayer and subPlayer are exchanged: the new priPlayer becomes
    /// the current fighter for LevelManager, GameConstants, the controls and the enemy, and the two
    /// lives change places with the fighters.
    /// </summary>
    public void substitutionHandler()
    {
        LevelManager level = LevelManager.instance;
        level.currentPlayer = level.player = level.priPlayer;
        GameConstants.priPlayer = level.priPlayer;
        GameConstants.subPlayer = level.subPlayer;

        float outgoingLife = GameConstants.playerLife;
        GameConstants.playerLife = GameConstants.priPlayerLife = GameConstants.subPlayerLife;
        GameConstants.subPlayerLife = outgoingLife;

        ActionSwipeListener controls = ActionSwipeListener.instance;
        controls.playerCombatScript = level.priPlayer.GetComponent<playerCombat>();
        controls.playeranimation = level.priPlayer.GetComponent<playerAnimation>();
        controls.pm = level.priPlayer.GetComponent<playerMovement>();
        level.enemy.GetComponent<AiScript>().player = level.priPlayer;
    }
}
