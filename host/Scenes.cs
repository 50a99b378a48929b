// The scenes, as the engine would load them: GameObjects, tags, inspector fields and prefabs that the
// scripts look up. Art (textures, models, effects) is a blank placeholder.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
    public static void Build(string scene, string[] args)
    {
        switch (scene)
        {
            case "clash": BuildClash(args); break;
            case "versus": BuildVersus(args); break;
            case "player": BuildPlayer(args); break;
            case "fight": BuildFight(args); break;
            case "tutorial": BuildTutorial(args); break;
            case "map": BuildMap(args); break;
            default: throw new ArgumentException("unknown scene: " + scene);
        }
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>Makes the object a prefab asset that Resources.Load finds under that path.</summary>
    static GameObject Prefab(string resourcePath, GameObject root)
    {
        Engine.Asset(root);
        Resources.Register(resourcePath, root);
        return root;
    }

    /// <summary>A blank prefab: a screen or model that the scripts only open.</summary>
    static GameObject Placeholder(string resourcePath)
    {
        return Prefab(resourcePath, Obj(resourcePath.Substring(resourcePath.LastIndexOf('/') + 1)));
    }

    /// <summary>A blank piece of art: texture, material, avatar and the like.</summary>
    static T Art<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }
}
