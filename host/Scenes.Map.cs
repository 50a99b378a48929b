// The map scene: the level button that plays a rewarded video to unlock the next level, and the
// object tagged "UI" holding AdManager.
using UnityEngine;

public static partial class Scenes
{
    static void BuildMap(string[] args)
    {
        Obj("UI Root", tag: "UI").AddComponent<AdManager>();
        Obj("WatchVideoButton").AddComponent<WatchVideo>();
    }
}
