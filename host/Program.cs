// The start: plays the engine's part and no more. It builds the scene named on the command line as
// the engine would load it, wakes it, runs frames, then reads a player's commands from standard
// input, one a line, and turns them into clicks, keys, touches and waits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
    public static int Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        if (args.Length == 0)
        {
            Console.WriteLine("usage: host SCENE [ARGS]   scenes: clash, versus [map LEVEL], player [EDIT_MENU NUMBER | MAP], fight, tutorial, map");
            return 1;
        }
        Load(args[0], args.Skip(1).ToArray());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.Write(Run(line));
        // The engine writes the PlayerPrefs when the game quits.
        PlayerPrefs.Save();
        return 0;
    }

    /// <summary>Builds a scene as the engine loads it, wakes it and runs its first frame.</summary>
    public static void Load(string scene, params string[] args)
    {
        Engine.Reset();
        Scenes.Build(scene, args);
        Engine.Wake();
        Frames(1);
    }

    /// <summary>Runs one command; returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            case "click": Click(w[1]); Frames(1); break;
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(w[1], true);
                Input.SetKey(key, true);
                Frames(1);
                Input.SetKey(key, false);
                break;
            case "mouse": Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0); break;
            case "touch": Touch(w[1], "OnTriggerEnter"); Frames(1); break;
            case "leave": Touch(w[1], "OnTriggerExit"); Frames(1); break;
            case "anim":
                foreach (Animator a in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Animator>()))
                    a.ReportState(w[1], float.Parse(w[2]));
                Frames(1);
                break;
            case "wait": Frames((int)Math.Round(float.Parse(w[1]) / Engine.FrameTime)); break;
            case "show": return Show();
            default: return "unknown command: " + w[0] + "\n";
        }
        return "";
    }

    /// <summary>Frames go by; a scene that a script asks for is built and the frames go on there.</summary>
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
            if (Engine.RequestedScene != null) Load(Engine.RequestedScene);
        }
    }

    /// <summary>Presses the button wired to that public method of a script in the scene, as NGUI calls it.</summary>
    static void Click(string method)
    {
        foreach (MonoBehaviour script in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
            if (m == null) continue;
            try { m.Invoke(script, null); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); }
            return;
        }
        Console.WriteLine("no button for " + method);
    }

    /// <summary>The fighter's collider enters or leaves the trigger of the object with that tag (or name).</summary>
    static void Touch(string tag, string message)
    {
        GameObject target = GameObject.FindGameObjectWithTag(tag) ?? GameObject.Find(tag), fighter = GameObject.FindGameObjectWithTag("PlayerCollider");
        if (target == null || fighter == null) { Console.WriteLine("nothing tagged " + (target == null ? tag : "PlayerCollider")); return; }
        foreach (Component c in fighter.GetComponents<Component>()) Engine.Call(c, message, target.GetComponent<Collider>());
    }

    /// <summary>What a player would see: each active object with its labels, sprites, sliders and Animator.</summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder();
        foreach (GameObject o in Engine.Objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
            Show(o.transform, "", s);
        if (LevelManager.instance) s.Append("lives: player=" + GameConstants.playerLife + " enemy=" + GameConstants.enemyLife + "\n");
        return s.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder s)
    {
        s.Append(indent).Append(t.name);
        foreach (Component c in t.GetComponents<Component>())
        {
            if (c is UILabel label) s.Append(" label=\"").Append(label.text).Append('"');
            if (c is UISprite sprite) s.Append(" sprite=").Append(sprite.spriteName).Append(' ').Append(sprite.color);
            if (c is UISlider slider) s.Append(" slider=").Append(slider.value.ToString("0.##"));
            if (c is Animator a && a.Parameters.Any()) s.Append(" animator{").Append(string.Join(", ", a.Parameters.Select(p => p.Key + "=" + p.Value))).Append('}');
        }
        s.Append('\n');
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), indent + "  ", s);
    }
}
