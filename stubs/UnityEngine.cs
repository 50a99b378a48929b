// Stand-in for the Unity engine: the members the game's scripts call, with plain behaviour, and the
// Engine class through which the host plays the engine's part (scene, frame loop, messages). There is
// no renderer and no physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// This returns only the name, such as "Player_1". Unity appends the type in parentheses,
        /// as in "Player_1 (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }
        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only GameObjects can be instantiated in this stub. Passing a component, Material or
            // other asset throws an InvalidCastException, whereas Unity copies any Object and, for
            // a component, returns the copy's matching component.
            return Engine.Clone((GameObject)original);
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        /// <summary>
        /// Destruction is immediate in this stub: OnDestroy runs, the object compares equal to null
        /// and it leaves the scene's lists before Destroy returns. Unity defers destruction until
        /// after the current update loop, so there the object still reads as live for the rest of
        /// the frame.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag, and looking up an undefined tag simply finds nothing.
        /// Unity throws for a tag that is not defined in the project, both when setting it and in
        /// FindGameObjectWithTag.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Activating an object only runs Awake for behaviours not yet woken. This stub never
            // calls OnEnable or OnDisable, while Unity calls them when an object is activated or
            // deactivated.
            if (activeInHierarchy) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            if (includeInactive || activeInHierarchy) found.AddRange(components.Where(c => !c.destroyed).OfType<T>());
            foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        /// <summary>
        /// Only an exact match on an object's own name is found. Unity also accepts a hierarchy
        /// path such as "Parent/Child", which here matches only an object literally named that.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                received |= Engine.Call(c, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Engine.routines.RemoveAll(r => r.owner == this); }
        public void Invoke(string methodName, float time) { Engine.timers.Add(new Engine.Timer { due = Time.time + time - 1e-4f, owner = this, method = methodName }); }
        public void CancelInvoke(string methodName) { Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!wasActive && gameObject.activeInHierarchy) Engine.Awaken(gameObject);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetAsFirstSibling() { parentTransform?.children.Remove(this); parentTransform?.children.Insert(0, this); }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        /// <summary>
        /// Only direct children with exactly this name are searched. Unity's Transform.Find also
        /// follows paths such as "a/b" down through grandchildren.
        /// </summary>
        public Transform Find(string n) { return children.FirstOrDefault(c => c.name == n); }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(Div(local.x, s.x), Div(local.y, s.y), Div(local.z, s.z));
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, worldUp);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
        }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        static Quaternion Axis(Vector3 axis, float degrees)
        {
            float half = degrees * Mathf.Deg2Rad / 2;
            return new Quaternion(axis.x * (float)Math.Sin(half), axis.y * (float)Math.Sin(half), axis.z * (float)Math.Sin(half), (float)Math.Cos(half));
        }
        // The engine's order: z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) { return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z); }
        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
                float ex = (float)Math.Asin(Mathf.Clamp(-f.y, -1, 1)) * Mathf.Rad2Deg, ey, ez;
                if (Math.Abs(f.y) < 0.9999f)
                {
                    ey = (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
                    ez = (float)Math.Atan2(r.y, u.y) * Mathf.Rad2Deg;
                }
                else
                {
                    ey = (float)Math.Atan2(-r.z, r.x) * Mathf.Rad2Deg;
                    ez = 0;
                }
                return new Vector3(Mathf.Repeat(ex, 360), Mathf.Repeat(ey, 360), Mathf.Repeat(ez, 360));
            }
            set { this = Euler(value); }
        }
        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized;
            if (f == Vector3.zero) return identity;
            Vector3 r = Vector3.Cross(up, f).normalized;
            if (r == Vector3.zero) r = Vector3.right;
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float s2 = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, s2 / 4, (r.y - u.x) / s2);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
        public static float Clamp01(float v) { return Clamp(v, 0, 1); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0, length); }
        public static float DeltaAngle(float current, float target)
        {
            float d = Repeat(target - current, 360);
            return d > 180 ? d - 360 : d;
        }
        public static float LerpAngle(float a, float b, float t) { return a + DeltaAngle(a, b) * Clamp01(t); }
            }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && this == c; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")"; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    public static class Application
    {
        /// <summary>The folder named by the BOXING_DATA setting, else one under the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("BOXING_DATA");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "boxing");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The machine's language, from its culture setting (LANG).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string english = System.Globalization.CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
                return Enum.TryParse(english, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
        static Dictionary<string, string> Values
        {
            get
            {
                string file = File;
                if (values == null || loadedFrom != file)
                {
                    values = System.IO.File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(file)) : new Dictionary<string, string>();
                    loadedFrom = file;
                }
                return values;
            }
        }
        internal static void Discard() { values = null; }

        static string Get(string key, char type) { return Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = "i" + value; }
        public static void SetFloat(string key, float value) { Values[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = "s" + value; }
        public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values)); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        /// <summary>Host: makes an asset loadable under a path.</summary>
        public static void Register(string path, Object asset) { assets[path] = asset; }
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : null; }
    }

    public class ScriptableObject : Object { }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime;
        public bool IsName(string name) { return stateName == name; }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Avatar : Object { }
    public class RuntimeAnimatorController : Object
    {
        /// <summary>Host: the state machine behaviours on each state.</summary>
        public readonly Dictionary<string, List<StateMachineBehaviour>> behaviours = new Dictionary<string, List<StateMachineBehaviour>>();
    }

    public class Animator : Behaviour
    {
        public Avatar avatar;
        public RuntimeAnimatorController runtimeAnimatorController;
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        AnimatorStateInfo state;

        /// <summary>Host: the parameters as set, for showing.</summary>
        public IEnumerable<KeyValuePair<string, object>> Parameters { get { return parameters.OrderBy(p => p.Key); } }

        /// <summary>
        /// Any parameter name is stored and read back, with or without a controller. Unity only
        /// sets parameters that the controller defines, and warns when the name does not exist.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void Rebind() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }

        /// <summary>Host: the animation system reports this state playing at that normalized time.</summary>
        public void ReportState(string stateName, float normalizedTime)
        {
            state = new AnimatorStateInfo { stateName = stateName, normalizedTime = normalizedTime };
            if (runtimeAnimatorController != null && runtimeAnimatorController.behaviours.TryGetValue(stateName, out var list))
                foreach (StateMachineBehaviour b in list) b.OnStateUpdate(this, state, 0);
        }
        internal void CopyParameters() { parameters = new Dictionary<string, object>(parameters); }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
        /// <summary>No simulation: the force's velocity change over one physics step is kept.</summary>
        public void AddForce(Vector3 force) { velocity += force * 0.02f / mass; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }
    public class CharacterController : Collider
    {
    }
    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object
    {
        public Texture mainTexture;
    }
    public class AudioClip : Object { }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(builtIn, layerName); }
    }

    public enum KeyCode
    {
        /// <summary>
        /// These enum values count up from Space = 0, A = 1, and so on. In Unity, KeyCode.Space is
        /// 32 and A is 97, so code that converts KeyCode to int gets different numbers here.
        /// </summary>
        Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        /// <summary>Set by the host from the pointer.</summary>
        public static Vector3 mousePosition { get; set; }
        /// <summary>Host: holds or releases a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
    }

    /// <summary>
    /// The host's side of the engine: the scene's objects, waking them, the frame loop with its
    /// Invokes and coroutines, and the scene a script asked for.
    /// </summary>
    public static class Engine
    {
        public static float FrameTime = 1f / 30f;
        public static bool Loading;
        public static string RequestedScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();

        internal class Timer
        {
            public float due;
            public MonoBehaviour owner;
            public string method;
        }

        /// <summary>The scene's live GameObjects, prefab assets left out.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed && !o.IsAsset()).ToList(); } }

        static bool IsAsset(this GameObject o) { return o.transform.root.gameObject.asset; }

        /// <summary>Empties the scene and its prefabs for the next one; the scripts' statics stay.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Destroy(o);
            routines.Clear();
            timers.Clear();
            RequestedScene = null;
            Loading = true;
        }

        /// <summary>A restart of the program: what was not saved of the PlayerPrefs is lost.</summary>
        public static void Restart() { PlayerPrefs.Discard(); Time.time = 0; }

        /// <summary>Makes an object a prefab asset: out of the scene, loaded and copied by the scripts.</summary>
        public static void Asset(GameObject root) { root.asset = true; }

        /// <summary>Ends loading: every active object is woken.</summary>
        public static void Wake()
        {
            Loading = false;
            foreach (GameObject o in Objects) if (o.transform.parent == null && o.activeInHierarchy) Awaken(o);
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Live<Behaviour>().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                if (Invoke(b, "Start", null) is IEnumerator routine) StartCoroutine((MonoBehaviour)b, routine);
            }
            foreach (Behaviour b in Live<Behaviour>()) Call(b, "Update", null);
            foreach (Timer t in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                if (timers.Remove(t) && !t.owner.destroyed) Call(t.owner, t.method, null);
            }
            foreach (Coroutine c in routines.ToList())
            {
                if (!routines.Contains(c)) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { routines.Remove(c); continue; }
                if (c.resumeAt <= Time.time) Step(c);
            }
            foreach (Behaviour b in Live<Behaviour>()) Call(b, "LateUpdate", null);
        }

        static List<T> Live<T>() where T : Behaviour
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(b => b.enabled && !b.destroyed).ToList();
        }

        internal static void Awaken(GameObject go)
        {
            if (Loading) return;
            foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>())
            {
                if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                Call(b, "Awake", null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield: a WaitForSeconds, or null for the next frame.</summary>
        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) { routines.Remove(c); return; }
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-4f : Time.time + 1e-4f;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found)) methods[(type, name)] = found = Lookup(type, name);
            return found;
        }

        static MethodInfo Lookup(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) return m;
            }
            return null;
        }

        static object Invoke(object target, string name, object arg)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception: " + e.InnerException);
                return null;
            }
        }

        /// <summary>Calls a script's message method, as the engine does; false when it has none.</summary>
        public static bool Call(Component target, string name, object arg)
        {
            if (Find(target.GetType(), name) == null) return false;
            Invoke(target, name, arg);
            return true;
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                foreach (Component c in go.components)
                {
                    if (c is Behaviour b && b.awoken) Call(b, "OnDestroy", null);
                    c.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Transform t) { Destroy(t.gameObject); return; }
            else if (obj is Component comp) comp.gameObject.components.Remove(comp);
            obj.destroyed = true;
        }

        /// <summary>
        /// Copies a GameObject with its children and components; references inside the original
        /// point at their copies; the copy is woken.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                if (c is Transform) continue;
                for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        // Only fields holding a single Object or an array of Objects are remapped.
                        // A List of Objects stays the very list the original holds, so both
                        // objects share it and it still points at the original's children. Unity
                        // gives the copy its own remapped list.
                        if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                        else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                        {
                            Array remapped = (Array)a.Clone();
                            for (int i = 0; i < a.Length; i++)
                                if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) remapped.SetValue(m, i);
                            f.SetValue(c, remapped);
                        }
                    }
                if (c is Animator animator) animator.CopyParameters();
            }
            if (copy.activeInHierarchy) Awaken(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                // MemberwiseClone copies every field, including private ones, and shares
                // reference-type fields such as lists and dictionaries (the Animator's dictionary
                // is split off below). Unity copies only serialized fields, so in Unity, private
                // fields without SerializeField start from their initializers in the copy.
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                if (cc is Behaviour b) { b.awoken = false; b.started = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Records the request; the host builds that scene.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestedScene = sceneName; }
    }
}
