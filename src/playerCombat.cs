using UnityEngine;

/// <summary>
/// The fighter's attacks and defence. An attack plays through playerAnimation and takes the damage
/// that GameConstants' Damage_ tables give it off the enemy's life; the same damage fills the combo
/// bar. A fighter whose life is gone is in death.
/// </summary>
public class playerCombat : MonoBehaviour
{
    public enum myPlayerState
    {
        idle,
        attack,
        substitute,
        death,
        afterDeath
    }

    public enum playerState
    {
        defensive,
        offensive
    }

    public static myPlayerState currentState;
    public static playerState playerCurrentState;

    public bool canAct = true;
    /// <summary>Seconds an attack plays before the fighter is idle again.</summary>
    public float attackDuration = 1f;
    /// <summary>Damage that fills the combo bar from empty to full.</summary>
    public float comboDamage = 50f;

    playerAnimation anim;

    void Awake()
    {
        anim = GetComponent<playerAnimation>();
    }

    void Update()
    {
        if (GameConstants.playerLife <= 0 && currentState != myPlayerState.death && currentState != myPlayerState.afterDeath)
        {
            currentState = myPlayerState.death;
            GameConstants.isPlayerDead = true;
            canAct = false;
            anim.playAnimation("death");
        }
    }

    /// <summary>
    /// attack is an entry of Attack_Simple, Attack_Combo or Attack_GetUp; its damage is the entry at
    /// the same position in the matching Damage_ table.
    /// </summary>
    public void CallAttack(int attack)
    {
        int index = System.Array.IndexOf(GameConstants.Attack_GetUp, attack);
        int damage;
        if (index >= 0)
        {
            damage = GameConstants.Damage_GetUp[index];
        }
        else if ((index = System.Array.IndexOf(GameConstants.Attack_Combo, attack)) >= 0)
        {
            damage = GameConstants.Damage_Combo[index];
        }
        else
        {
            damage = GameConstants.Damage_Simple[System.Array.IndexOf(GameConstants.Attack_Simple, attack)];
        }

        anim.animator.SetInteger("attackType", attack);
        anim.playAnimation("attack");
        GameConstants.enemyLife = Mathf.Max(0, GameConstants.enemyLife - damage);
        GameConstants.playerComboStamina = Mathf.Min(1f, GameConstants.playerComboStamina + damage / comboDamage);
        CancelInvoke("EndAttack");
        Invoke("EndAttack", attackDuration);
    }

    /// <summary>
    /// The attack has played: the fighter is idle again, and after a combo the pick-up items that
    /// AttackCombo turned off come back.
    /// </summary>
    void EndAttack()
    {
        anim.animator.SetBool("attack", false);
        if (currentState == myPlayerState.attack)
        {
            currentState = myPlayerState.idle;
        }
        if (GameConstants.ComboButtonClicked)
        {
            GameConstants.ComboButtonClicked = false;
            LevelManager.instance.Activate_PickupItems();
        }
    }

    /// <summary>"block_1" raises the guard, "block_3" lowers it and forgets the punches it took.</summary>
    public void CallDefense(string defense)
    {
        playerAnimation.isCovered = defense == "block_1";
        anim.animator.SetBool("block", playerAnimation.isCovered);
        if (!playerAnimation.isCovered)
        {
            playerAnimation.totalPunchDefended = 0;
        }
    }
}
