using UnityEngine;

/// <summary>
/// Reads the enemy's Animator: whether it is taking a hit ("impact") or punching ("attack").
/// </summary>
public class AiAnimation : MonoBehaviour
{
    public static AiAnimation Share;

    Animator animator;

    void Awake()
    {
        Share = this;
        animator = GetComponent<Animator>();
    }

    public bool isPlayingImpactAnimation()
    {
        return animator.GetBool("impact");
    }

    public bool isPlayingPunchAnimation()
    {
        return animator.GetBool("attack");
    }
}
