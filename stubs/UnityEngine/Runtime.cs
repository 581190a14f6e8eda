// Stand-in for the engine's runtime (UnityEngine): the frame loop, messages, coroutines, scenes,
// time, input, screen, saved data and the application calls. Engine is not an engine type: it holds
// the few calls with which the start (example/) drives the stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, (int index, Action build)> scenes = new Dictionary<string, (int, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<int, Vector2> fingersDown = new Dictionary<int, Vector2>();
        static string pendingScene;
        static AsyncOperation pendingAsync;
        internal static bool building;
        internal static readonly object None = new object();

        public static TextWriter Out { get; set; } = Console.Out;
        public static float Step { get; set; } = 1 / 60f;
        public static long FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>The last frame's draw list.</summary>
        public static List<string> Draws { get; private set; } = new List<string>();
        /// <summary>The touches and keys of the next frame.</summary>
        public static Touch[] Touches { get; set; } = new Touch[0];
        public static bool EscapeUp { get; set; }
        public static IEnumerable<GameObject> Objects => objects;

        /// <summary>Forgets every scene, object, coroutine and saved value; sets the screen size.</summary>
        public static void Reset(TextWriter output, string prefsFile, int width = 1280, int height = 800)
        {
            Out = output;
            objects.Clear(); scenes.Clear(); coroutines.Clear(); doomed.Clear(); fingersDown.Clear();
            pendingScene = null; pendingAsync = null; QuitRequested = false; FrameCount = 0; Time.time_ = 0;
            Draws = new List<string>();
            Screen.width = width; Screen.height = height;
            Screen.orientation_ = ScreenOrientation.Unknown; Screen.sleepTimeout_ = SleepTimeout.SystemSetting;
            PlayerPrefs.Open(prefsFile);
        }

        public static void AddScene(string name, int buildIndex, Action build) => scenes[name] = (buildIndex, build);

        internal static void Print(string line) => Out.WriteLine(line);

        internal static void RequestLoad(string name, AsyncOperation op = null)
        {
            pendingScene = scenes.ContainsKey(name) ? name : null;
            pendingAsync = op;
            if (pendingScene == null) Debug.Log($"Level '{name}' couldn't be loaded");
        }

        internal static string SceneName(int index) => scenes.FirstOrDefault(s => s.Value.index == index).Key ?? "#" + index;

        /// <summary>Destroys the scene's objects, builds the named one, wakes its objects.</summary>
        public static void Load(string name)
        {
            foreach (var o in objects.ToArray()) Kill(o);
            objects.Clear(); coroutines.Clear(); doomed.Clear();
            building = true;
            try { scenes[name].build(); }
            finally { building = false; }
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null) o.Activate();
            Print($"level {name} loaded");
        }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.time_ = FrameCount * (double)Step;
            var began = Touches.Where(t => t.phase == TouchPhase.Began);
            foreach (var t in began) fingersDown[t.fingerId] = t.position;
            GUI.NewFrame(Touches.Where(t => t.phase == TouchPhase.Ended && fingersDown.ContainsKey(t.fingerId))
                .Select(t => ((Vector2, Vector2)?)(fingersDown[t.fingerId], t.position)).FirstOrDefault());
            foreach (var b in Live(false)) if (Alive(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame, unlike Unity, which runs it zero or more
            // times per frame on its own fixed timestep.
            Each("FixedUpdate");
            Each("Update");
            foreach (var c in coroutines.ToArray())
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.Ready()) Advance(c);
            Each("LateUpdate");
            Each("OnGUI");
            Draws = GUI.draws;
            foreach (var t in Touches.Where(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)) fingersDown.Remove(t.fingerId);
            foreach (var d in doomed.Where(d => d.at <= Time.time_ + 1e-6).ToArray())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (pendingAsync != null && !pendingAsync.started) pendingAsync.started = true;
            else if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                if (pendingAsync != null) pendingAsync.isDone = true;
                pendingAsync = null;
                Load(name);
            }
        }

        /// <summary>Enabled behaviours of active objects, started or not yet started.</summary>
        static List<Behaviour> Live(bool started) =>
            objects.SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.started == started && Alive(b)).ToList();

        static bool Alive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void Each(string message)
        {
            foreach (var b in Live(true))
                if (Alive(b))
                {
                    GUI.matrix = Matrix4x4.identity;
                    Call(b, message);
                }
        }

        public static bool HasScene(string name) => scenes.ContainsKey(name);

        /// <summary>
        /// A physics message to the object's scripts; no log when none has it. An inactive object
        /// gets none: false.
        /// </summary>
        public static bool Message(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return false;
            foreach (var c in go.components.ToArray()) Call(c, name, arg);
            return true;
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled) Call(b, "OnEnable");
        }

        /// <summary>Calls a message method of any visibility; None when the type has no such method.</summary>
        internal static object Call(Component c, string name, object arg = null)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == name);
            if (m == null) return None;
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Print($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({c.GetType().Name}.{name})");
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Print($"{e.GetType().Name}: {e.Message} ({c.owner.GetType().Name} coroutine)");
                more = false;
            }
            if (!more) { coroutines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = FrameCount;
            c.resumeAt = Time.time_ + (c.wait is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (obj != null) doomed.Add((obj, Time.time_ + t));
        }

        /// <summary>
        /// Destroying calls no OnDisable or OnDestroy, unlike Unity.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var c in go.components) c.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        internal static void Deactivated() =>
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);

        /// <summary>Copies a game object with its children and components; fields that point into the copied hierarchy point at the copies.</summary>
        internal static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            bool was = building;
            building = true;
            var copy = CopyTree(original, map);
            building = was;
            copy.name = original.name + "(Clone)";
            copy.active = true;
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mine)) f.SetValue(c, mine);
                        else if (f.GetValue(c) is Object[] arr && f.FieldType.GetElementType().IsSubclassOf(typeof(Object)))
                        {
                            var a = (Object[])arr.Clone();
                            for (int i = 0; i < a.Length; i++)
                                if (a[i] != null && map.TryGetValue(a[i], out var m)) a[i] = m;
                            f.SetValue(c, a);
                        }
                    }
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            foreach (var c in src.components.Skip(1))
            {
                var copy = (Component)c.Clone();
                copy.gameObject = go;
                copy.Copied();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.parent = go.transform;
                cc.transform.localPosition = child.localPosition;
                cc.transform.localRotation = child.localRotation;
            }
            return go;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal long frame;

        /// <summary>Not before the next frame.</summary>
        internal bool Ready() => Engine.FrameCount > frame && (wait is AsyncOperation op ? op.isDone : Time.time_ + 1e-6 >= resumeAt);
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A scene load that completes at the end of the frame after the one that asked for it.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool started;
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        internal static double time_;
        public static float time => (float)time_;
        /// <summary>
        /// Both deltas are always the fixed Step, unlike Unity, where they follow the measured
        /// frame time.
        /// </summary>
        public static float deltaTime => Engine.Step;
        public static float smoothDeltaTime => Engine.Step;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        /// <summary>
        /// Always false, even where Unity would report the editor.
        /// </summary>
        public static bool isEditor => false;
        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.SceneName(index));
        public static void LoadLevel(string name) => Engine.RequestLoad(name);

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(name, op);
            return op;
        }

        /// <summary>
        /// Only prints, and nothing opens, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("url " + url);

        public static void Quit()
        {
            // Only prints and sets QuitRequested, so the program keeps running until its caller
            // checks that flag, unlike Unity, which closes the application.
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>Saved data, kept in a plain text file of key, tab, value lines (in memory only with no file).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (file != null && File.Exists(file))
                foreach (var line in File.ReadAllLines(file))
                    if (line.IndexOf('\t') is int i && i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 800;
        internal static ScreenOrientation orientation_;
        internal static int sleepTimeout_ = SleepTimeout.SystemSetting;

        /// <summary>Setting it turns the device's screen, and prints so.</summary>
        public static ScreenOrientation orientation
        {
            get => orientation_;
            set { orientation_ = value; Engine.Print($"screen orientation {value}"); }
        }

        /// <summary>Setting it keeps the screen on (or not), and prints so.</summary>
        public static int sleepTimeout
        {
            get => sleepTimeout_;
            set { sleepTimeout_ = value; Engine.Print($"screen sleep timeout {value}"); }
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; set; }
        /// <summary>Pixels, origin at the bottom left.</summary>
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches => (Touch[])Engine.Touches.Clone();
        public static int touchCount => Engine.Touches.Length;
        public static Touch GetTouch(int index) => Engine.Touches[index];
        /// <summary>
        /// Only Escape can report a release, and every other key gives false, unlike Unity, which
        /// tracks all keys.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && Engine.EscapeUp;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public static class Handheld
    {
        /// <summary>
        /// Only prints the path: the background colour and control mode are ignored and no movie
        /// plays.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => Engine.Print("movie " + path);
    }
}
