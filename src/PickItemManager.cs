using UnityEngine;

/// <summary>
/// A chair or table of the arena. Once thrown it is kept inside the arena bounds.
/// </summary>
public class PickItemManager : MonoBehaviour
{
    public Vector2 x_MinMax = new Vector2(-5.6f, 5.8f);
    public Vector2 y_MinMax = new Vector2(0.1f, 4f);
    public Vector2 z_MinMax = new Vector2(-3.8f, 4.22f);
    bool clamping = false;

    public void StartClamping()
    {
        clamping = true;
    }

    void Update()
    {
        if (clamping)
        {
            Vector3 p = transform.position;
            transform.position = new Vector3(Mathf.Clamp(p.x, x_MinMax.x, x_MinMax.y), Mathf.Clamp(p.y, y_MinMax.x, y_MinMax.y), Mathf.Clamp(p.z, z_MinMax.x, z_MinMax.y));
        }
    }
}
