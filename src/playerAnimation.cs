using UnityEngine;

/// <summary>
/// Drives the fighter's Animator. Share is the first fighter to wake; after a swap, switchPlayers
/// points its animator at the fighter now in the ring.
/// </summary>
public class playerAnimation : MonoBehaviour
{
    public static playerAnimation Share;
    public static bool isCovered = false;
    /// <summary>Punches taken on the guard since it was raised.</summary>
    public static int totalPunchDefended = 0;

    public Animator animator;
    public bool gettingUp = false;
    public bool reEnter = false;

    void Awake()
    {
        if (Share == null)
        {
            Share = this;
        }
        animator = GetComponent<Animator>();
    }

    /// <summary>Sets the named Animator bool; "GetUp" also marks the fighter as getting up.</summary>
    public void playAnimation(string name)
    {
        animator.SetBool(name, true);
        if (name == "GetUp")
        {
            gettingUp = true;
        }
    }

    public void stopGetUp()
    {
        gettingUp = false;
        animator.SetBool("GetUp", false);
    }
}
