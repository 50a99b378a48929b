using UnityEngine;

/// <summary>
/// The enemy's states. It is idle from the start of the match and enters death once its life is
/// gone, which opens the ladder path.
/// </summary>
public class AiScript : MonoBehaviour
{
    public enum EnemyState
    {
        idle,
        death
    }

    /// <summary>breathing: the enemy is catching its breath, and no combo is offered.</summary>
    public enum enemyState
    {
        fighting,
        breathing
    }

    public static EnemyState currentState;
    public static enemyState enemyCurrentState;
    public static AiScript instance;

    public bool subStarted = false;
    /// <summary>The fighter the enemy faces, kept up to date by ActionSwipeListener.</summary>
    public GameObject player;

    Animator animator;

    void Awake()
    {
        instance = this;
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (GameConstants.enemyLife <= 0 && currentState != EnemyState.death)
        {
            currentState = EnemyState.death;
            GameConstants.isEnemyDead = true;
            animator.SetBool("death", true);
        }
    }
}
