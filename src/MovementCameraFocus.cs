using UnityEngine;

/// <summary>
/// The point the camera follows in its own focus: it stays on the fighter now in the ring.
/// </summary>
public class MovementCameraFocus : MonoBehaviour
{
    public Transform player;

    void Start()
    {
        setPlayerCamera();
    }

    public void setPlayerCamera()
    {
        player = LevelManager.instance.currentPlayer.transform;
    }

    void Update()
    {
        transform.position = player.position;
    }
}
