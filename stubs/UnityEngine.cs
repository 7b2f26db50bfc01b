// Stand-in for the Unity engine (UnityEngine), which cannot be had here. It holds only the members
// that the game's scripts, the other stand-ins and the player call, and a frame loop (Engine) that
// does the engine's part: scene loads, Start and Update, mouse and trigger messages, coroutines and
// deferred destruction, one frame being 1/60 s. See ../shared/design.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { Escape }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    /// <summary>
    /// Marks the engine's and the assets' own component types, which every object of a scene file
    /// may hold: GetComponent adds them on first lookup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class MadeOnLookupAttribute : Attribute { }

    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object obj) { Engine.Keep(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly int id;
        internal bool destroyed;
        internal bool kept;
        bool active = true;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            id = Engine.NextId();
            transform = new Transform();
            transform.Attach(this);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only flips the flag: Unity also sends OnDisable or OnEnable to the scripts, which this
        /// stub never does.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// Unlike Unity, which returns null when no active object has the name, Engine.Find makes a
        /// new object, unless an inactive one has the name or one of that name was removed since
        /// the last scene load.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Find(name); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            // Unity returns null for a missing component; here a type marked MadeOnLookup is added
            // instead, and its Awake runs then.
            if (type.IsDefined(typeof(MadeOnLookupAttribute), false)) return AddComponent(type);
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Engine.Call(c, "Awake", null);
            return c;
        }

        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null); }

        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, new[] { value }); }
    }

    public class Component : Object
    {
        internal bool destroyed;
        internal bool started;

        public GameObject gameObject { get; private set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal void Attach(GameObject owner) { gameObject = owner; }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: unlike Unity's property, setting it calls no OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine co = Engine.Call(this, methodName, null) as Coroutine;
            if (co == null) Engine.Print("error Coroutine '" + methodName + "' couldn't be started!");
            return co;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long wakeFrame;
        internal double wakeTime;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (parentTransform == null) return localScale;
                Vector3 p = parentTransform.lossyScale;
                return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parentTransform == null) return localPosition;
                Vector3 p = parentTransform.position;
                Vector3 s = parentTransform.lossyScale;
                // Parent rotation is ignored here; only the parent's position and scale count,
                // unlike Unity.
                return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
            }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 p = parentTransform.position;
                Vector3 s = parentTransform.lossyScale;
                localPosition = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
            }
        }

        static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
    }

    public class Collider : Component { }

    public sealed class BoxCollider : Collider { }

    [MadeOnLookup]
    public sealed class Renderer : Component
    {
        public int sortingOrder;
    }

    [MadeOnLookup]
    public sealed class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only sets the flag: nothing is heard, and isPlaying stays true until Stop, whereas Unity
        /// clears it when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    [MadeOnLookup]
    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public sealed class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>Screen units are world units here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Time
    {
        /// <summary>
        /// Always 1/60 s, unlike Unity, where it is the measured time of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.pointer; } }
        /// <summary>True on the frame the key goes down, not on the later frames it is held.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key) && !Engine.keysBefore.Contains(key); }
        /// <summary>
        /// Only button 0 can be down here, while Unity reports the other buttons as well.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(Array.IndexOf(Engine.BuildSettings, name), name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
        public static void OpenURL(string url) { Engine.Print("url " + url); }
        public static void Quit() { Engine.quit = true; }
    }

    /// <summary>
    /// The host's side of the engine: the player sets the build settings, the scene builder and the
    /// output, loads the first scene, sets the input of each frame and calls Step.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        public static string[] BuildSettings = new string[0];
        public static Action<string> SceneBuilder;
        public static TextWriter Out = Console.Out;

        public static Vector3 pointer;
        public static bool mouseDown;
        public static bool mouseHeld;
        public static bool mouseUp;
        public static GameObject pressTarget;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<string> gone = new HashSet<string>();
        internal static double time;
        internal static int loadedLevel = -1;
        static long frame;
        static int lastId;
        static GameObject pressed;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<long> overlaps = new HashSet<long>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int pendingLevel = -2;

        public static void Reset()
        {
            objects.Clear(); gone.Clear(); coroutines.Clear(); toDestroy.Clear(); overlaps.Clear();
            time = 0; frame = 0; loadedLevel = -1; pendingLevel = -2; pressed = null; pressTarget = null;
            mouseDown = mouseHeld = mouseUp = quit = false; keys.Clear(); keysBefore.Clear(); Cursor.visible = true;
        }

        internal static int NextId() { return ++lastId; }

        public static void Print(string line) { Out.WriteLine(line); }

        internal static GameObject Find(string name)
        {
            GameObject inactive = null;
            foreach (GameObject go in objects)
            {
                if (go.destroyed || go.name != name) continue;
                if (go.activeInHierarchy) return go;
                inactive = go;
            }
            if (inactive != null || gone.Contains(name)) return null;
            return new GameObject(name);
        }

        /// <summary>The object of that name, active or not, without making one.</summary>
        public static GameObject Lookup(string name)
        {
            GameObject found = null;
            foreach (GameObject go in objects)
            {
                if (!go.destroyed && go.name == name && (found == null || go.activeInHierarchy)) found = go;
            }
            return found;
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null) toDestroy.Add(obj);
        }

        internal static void Keep(Object obj)
        {
            Root(obj as GameObject ?? ((Component)obj).gameObject).kept = true;
        }

        static GameObject Root(GameObject go)
        {
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            return go;
        }

        internal static void RequestLoad(int index, string name)
        {
            if (index < 0 || index >= BuildSettings.Length)
            {
                Print(name != null
                    ? "error Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"
                    : "error Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingLevel = index;
        }

        /// <summary>Loads a scene at once: every object not kept goes, the scene's objects are made.</summary>
        public static void Load(int index)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!Root(go).kept) Remove(go);
            }
            gone.Clear();
            loadedLevel = index;
            Print("scene " + BuildSettings[index]);
            SceneBuilder(BuildSettings[index]);
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            gone.Add(go.name);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static bool Live(Component c)
        {
            return !c.destroyed && c.gameObject.activeInHierarchy;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            frame++;
            // Time advances by exactly 1/60 s per frame, whatever real time the frame took.
            time = frame / 60.0;
            StartAll();

            if (mouseDown)
            {
                GameObject target = pressTarget;
                // The pressed object is the one the player named, not a raycast under the pointer
                // as in Unity; it must still be active, hold a Collider and lie within x ±5.7 and
                // y ±3.2.
                pressed = target != null && target.activeInHierarchy && InView(target) && target.GetComponent<Collider>() != null ? target : null;
                if (pressed != null) SendToScripts(pressed, "OnMouseDown", null);
            }
            else if (mouseHeld && pressed != null)
            {
                SendToScripts(pressed, "OnMouseDrag", null);
            }
            if (mouseUp && pressed != null)
            {
                SendToScripts(pressed, "OnMouseUp", null);
                pressed = null;
            }

            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b && b.enabled && b.started && Live(c)) Call(c, "Update", null);
                }
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed) { coroutines.Remove(co); continue; }
                // Coroutines of an inactive object are only paused here; Unity stops them when the
                // object is deactivated.
                if (!co.owner.gameObject.activeInHierarchy || frame < co.wakeFrame || time < co.wakeTime - 1e-6) continue;
                Resume(co);
            }

            Triggers();

            foreach (Object obj in toDestroy.ToArray())
            {
                if (obj is GameObject go) { if (!go.destroyed) Remove(go); }
                else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            toDestroy.Clear();

            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -2;
                Load(level);
            }
            coroutines.RemoveAll(co => co.owner.destroyed);
            if (pressed != null && pressed.destroyed) pressed = null;
            mouseDown = mouseUp = false;
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            keys.Clear();
        }

        static void StartAll()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (GameObject go in objects.ToArray())
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is Behaviour b && b.enabled && !c.started && Live(c))
                        {
                            c.started = true;
                            any = true;
                            Call(c, "Start", null);
                        }
                    }
                }
            }
        }

        static bool InView(GameObject go)
        {
            Vector3 p = go.transform.position;
            return p.x >= -5.7f && p.x <= 5.7f && p.y >= -3.2f && p.y <= 3.2f;
        }

        static void Triggers()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in objects)
            {
                foreach (Component c in go.components)
                {
                    // Only the first collider of each object counts.
                    if (c is Collider col && Live(c)) { colliders.Add(col); break; }
                }
            }
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Every pair of colliders is tested as boxes of one unit per unit of lossy
                    // scale, with no Rigidbody or isTrigger needed as in Unity, and only
                    // OnTriggerEnter is ever sent.
                    if (!Overlap(a.transform, b.transform)) continue;
                    long key = (long)Math.Min(a.gameObject.id, b.gameObject.id) << 32 | (long)Math.Max(a.gameObject.id, b.gameObject.id);
                    now.Add(key);
                    if (overlaps.Contains(key)) continue;
                    SendToScripts(a.gameObject, "OnTriggerEnter", new object[] { b });
                    SendToScripts(b.gameObject, "OnTriggerEnter", new object[] { a });
                }
            }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 pa = a.position, pb = b.position, sa = a.lossyScale, sb = b.lossyScale;
            return Math.Abs(pa.x - pb.x) < (Math.Abs(sa.x) + Math.Abs(sb.x)) / 2
                && Math.Abs(pa.y - pb.y) < (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (routine == null) return co;
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Print("error " + e.Message); more = false; }
            if (!more) { coroutines.Remove(co); return; }
            co.wakeFrame = frame + 1;
            // A WaitForSeconds wakes the coroutine on the first frame at or after its time; any
            // other yield resumes it on the next frame.
            co.wakeTime = co.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>A message from the engine to the live scripts of an object; none need receive it.</summary>
        static void SendToScripts(GameObject go, string methodName, object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (Live(c)) Call(c, methodName, args);
            }
        }

        /// <summary>iTween's callbacks pass requireReceiver false: then none need receive it.</summary>
        internal static void SendMessage(GameObject go, string methodName, object[] args, bool requireReceiver = true)
        {
            int received = 0;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || Method(c.GetType(), methodName, args) == null) continue;
                received++;
                Call(c, methodName, args);
            }
            if (received == 0 && requireReceiver) Print("error SendMessage " + methodName + " has no receiver!");
        }

        static MethodInfo Method(Type type, string methodName, object[] args)
        {
            int count = args == null ? 0 : args.Length;
            string key = type.FullName + "." + methodName + "/" + count;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.GetParameters().Length == count) { found = m; break; }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls a message by name, private or public; a method that returns IEnumerator is started
        /// as a coroutine of that component. An exception is printed as an error line, as the
        /// engine logs it and goes on.
        /// </summary>
        internal static object Call(Component c, string methodName, object[] args)
        {
            MethodInfo m = Method(c.GetType(), methodName, args);
            if (m == null) return null;
            object result;
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { Print("error " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
            if (result is IEnumerator routine && c is MonoBehaviour mb) return StartCoroutine(mb, routine);
            return result;
        }
    }
}
