using UnityEngine;

/// <summary>
/// The weapon the enemy holds, if any.
/// </summary>
public class AiWeaponController : MonoBehaviour
{
    public static AiWeaponController _instance;

    public GameObject heldChair;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>The enemy lets go of the chair it holds.</summary>
    public void ReleaseChair()
    {
        if (heldChair)
        {
            heldChair.transform.parent = null;
        }
        heldChair = null;
    }
}
