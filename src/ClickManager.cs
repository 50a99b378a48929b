using UnityEngine;

/// <summary>
/// Tells a double tap from a single one.
/// </summary>
public class ClickManager : MonoBehaviour
{
    public static ClickManager instance;

    /// <summary>Two taps at most this many seconds apart make a double tap.</summary>
    public float doubleClickTime = 0.2f;
    float lastClickTime = -1f;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// True when this tap follows the last one within doubleClickTime; the double tap is used up, so
    /// a third tap starts over. Asking again in the same frame is the same tap, not a second one.
    /// </summary>
    public bool DoubleClick()
    {
        if (Time.time == lastClickTime)
        {
            return false;
        }
        bool isDouble = lastClickTime >= 0 && Time.time - lastClickTime <= doubleClickTime;
        lastClickTime = isDouble ? -1f : Time.time;
        return isDouble;
    }
}
