using UnityEngine;

/// <summary>
/// Chooses what the follow camera looks at: the movement focus, or a weapon while
/// LevelManager.cameraState is not OWN_FOCUS.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public static CameraScript instance;

    public SmoothFollow follow;
    public Transform ownFocus;
    Transform weapon;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Focuses on that transform until cameraState is OWN_FOCUS again.</summary>
    public void AssignGameobject(Transform target)
    {
        weapon = target;
        LevelManager.cameraState = LevelManager.GameCameraState.WEAPON_FOCUS;
    }

    void Update()
    {
        follow.target = LevelManager.cameraState == LevelManager.GameCameraState.OWN_FOCUS || !weapon ? ownFocus : weapon;
    }
}
