// Stands in for Unity: the host part (Host, not Unity's API) that runs frames, feeds touches
// and keys, delivers drags and builds levels; and Application, Input, Time, Screen, Debug,
// PlayerPrefs and Resources as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>Host-facing: what a player of the game (the start, the tests) drives.</summary>
    public static class Host
    {
        internal sealed class Pending { internal MonoBehaviour owner; internal string method; internal double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<string> pendingCaptures = new List<string>();
        internal static double time;
        internal static int frame;
        internal static int levelToLoad = -1;

        /// <summary>What builds the scene of a level index, run when that level loads.</summary>
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
        /// <summary>Every line that Debug.Log, AudioSource.Play, the Android and ad stand-ins wrote.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>False once Application.Quit was called.</summary>
        public static bool Running = true;
        /// <summary>The key released in the next frame.</summary>
        public static KeyCode KeyReleased;
        /// <summary>Raised by Reset, so the other stand-ins forget their state too.</summary>
        public static event Action Resetting;

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Forgets every object, timer, input and cached PlayerPrefs value, as a new run of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear(); pendingCaptures.Clear();
            time = 0; frame = 0; levelToLoad = -1; Time.deltaTime = 0;
            Levels.Clear(); Log.Clear(); Running = true; KeyReleased = KeyCode.None;
            Input.touches = new Touch[0]; Input.mousePosition = Vector3.zero;
            Application.loadedLevel = 0; PlayerPrefs.values = null; Physics2D.touching.Clear();
            SetScreen(720, 1280);
            Resetting?.Invoke();
        }

        /// <summary>Runs one frame of deltaTime seconds with these touches down.</summary>
        public static void Frame(float deltaTime, params Touch[] touches)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Input.touches = touches;
            if (touches.Length > 0) Input.mousePosition = touches[0].position;

            foreach (MonoBehaviour m in Live()) if (!m.started) { m.started = true; Send(m, "Start"); }
            Physics2D.Step();
            foreach (MonoBehaviour m in Live()) if (m.started && Alive(m)) Send(m, "Update");
            foreach (Pending p in invokes.ToArray())
                if (p.due <= time + 1e-6 && invokes.Remove(p) && !p.owner.destroyed) Send(p.owner, p.method);
            // Only null, WaitForSeconds and WaitForEndOfFrame ever resume a coroutine here. A
            // routine that yields anything else, such as another Coroutine or a number, stays in
            // the list for good, whereas Unity waits for the nested coroutine or for one frame.
            foreach (Coroutine c in coroutines.ToArray())
                if ((c.waitingFor == null && c.frame < frame) || (c.waitingFor is WaitForSeconds && c.due <= time + 1e-6)) Advance(c);
            EndOfFrame();
        }

        /// <summary>Delivers a drag to the drag handlers of an object, as Unity's event system does.</summary>
        public static void SendDrag(GameObject target, Vector2 position, TouchPhase phase)
        {
            PointerEventData data = new PointerEventData { position = position };
            foreach (Component c in target.components.ToArray())
            {
                if (phase == TouchPhase.Began && c is IBeginDragHandler b) b.OnBeginDrag(data);
                if (phase == TouchPhase.Moved && c is IDragHandler d) d.OnDrag(data);
                if (phase == TouchPhase.Ended && c is IEndDragHandler e) e.OnEndDrag(data);
            }
        }

        static void EndOfFrame()
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.waitingFor is WaitForEndOfFrame) Advance(c);
            // Each capture writes a new texture at screen size with every channel zero, where
            // Unity writes the rendered frame.
            foreach (string path in pendingCaptures)
                File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
            pendingCaptures.Clear();
            foreach (Object o in pendingDestroy.ToArray()) DestroyNow(o);
            pendingDestroy.Clear();
            if (levelToLoad >= 0)
            {
                int level = levelToLoad;
                levelToLoad = -1;
                foreach (GameObject o in objects.ToArray()) if (o.transform.parent == null && !o.keep) DestroyNow(o);
                Application.loadedLevel = level;
                // A level index with no builder in Levels leaves an empty scene, while Unity
                // refuses to load a level that is not in the build.
                if (Levels.TryGetValue(level, out Action build)) build();
            }
            KeyReleased = KeyCode.None;
        }

        /// <summary>
        /// No OnDestroy is sent here, for a component or for a whole object, unlike Unity, which
        /// calls OnDestroy on each destroyed script that has woken.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) ActivityChanged(g, false);
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                g.transform.SetParentRaw(null);
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            else if (o is MonoBehaviour m && m.enabled && m.awoken && m.gameObject.activeInHierarchy) Send(m, "OnDisable");
            o.destroyed = true;
        }

        static bool Alive(MonoBehaviour m) { return !m.destroyed && m.enabled && m.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is MonoBehaviour m && m.awoken && Alive(m)) live.Add(m);
            return live;
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        internal static void ActivityChanged(GameObject g, bool nowActive)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour m) || m.destroyed) continue;
                if (nowActive) Wake(m);
                else
                {
                    coroutines.RemoveAll(co => co.owner == m);
                    if (m.enabled && m.awoken) Send(m, "OnDisable");
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivityChanged(child.gameObject, nowActive);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
                methods[(type, name)] = method;
            }
            if (method == null) return;
            // An exception from a script is rethrown and stops the whole frame, unlike Unity,
            // which logs it and goes on with the other scripts.
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Advance(Coroutine c)
        {
            coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            c.waitingFor = c.routine.Current;
            c.frame = frame;
            if (c.waitingFor is WaitForSeconds w) c.due = time + w.seconds;
            if (!c.owner.destroyed && c.owner.gameObject.activeInHierarchy) coroutines.Add(c);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && Host.KeyReleased == key; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Host.time; } }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Console.WriteLine(line);
            Host.Log.Add(line);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static bool isEditor { get { return false; } }

        /// <summary>root/Android/data/app/files, the root from UNITY_STANDIN_ROOT or ./device.</summary>
        public static string persistentDataPath
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("UNITY_STANDIN_ROOT") ?? Path.Combine(Directory.GetCurrentDirectory(), "device");
                string path = Path.Combine(Path.GetFullPath(root), "Android", "data", "com.example.paintapp", "files");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(int index) { Host.levelToLoad = index; }
        /// <summary>
        /// This only clears Running, and frames go on if the driver keeps calling Frame, whereas
        /// Unity's Quit ends the player.
        /// </summary>
        public static void Quit() { Host.Running = false; }
        /// <summary>
        /// filename is appended to persistentDataPath as plain text, so it needs its own leading
        /// separator to land inside that folder.
        /// </summary>
        public static void CaptureScreenshot(string filename) { Host.pendingCaptures.Add(persistentDataPath + filename); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;
        static string File_ { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(File_))
                        foreach (string line in File.ReadAllLines(File_))
                        {
                            int tab = line.LastIndexOf('\t');
                            values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Only an explicit Save writes the file; Unity also saves PlayerPrefs when the application
        /// quits, which Quit here does not.
        /// </summary>
        public static void Save() { File.WriteAllLines(File_, Values.Select(kv => kv.Key + "\t" + kv.Value)); }
    }

    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            string file = Path.Combine(Root, path);
            if (File.Exists(file + ".png"))
            {
                Texture2D texture = new Texture2D(2, 2) { name = Path.GetFileName(path) };
                texture.LoadImage(File.ReadAllBytes(file + ".png"));
                return texture;
            }
            if (File.Exists(file + ".wav")) return AudioClip.FromWav(Path.GetFileName(path), File.ReadAllBytes(file + ".wav"));
            return null;
        }

        /// <summary>
        /// Each call decodes the file again and wraps it in a new Sprite at 100 pixels per unit,
        /// while Unity returns the one imported sprite asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object found = Load(path);
            if (typeof(T) == typeof(Sprite) && found is Texture2D t)
                found = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            return found as T;
        }
    }
}
