// Stand-in for the Unity engine (not Unity itself): the frame loop, behaviours, coroutines, Invoke,
// time, input, scenes, PlayerPrefs and the log, plus Engine, the driver API that the example and
// the tests use in the host's place (advance frames, press keys and the mouse, register scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Resume();
            return c;
        }
        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Engine.coroutines) if (ReferenceEquals(c.owner, this)) c.done = true;
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
        }

        internal override void OnActivated() { Engine.Send(this, "OnEnable"); }
        internal override void OnDeactivated() { Engine.Send(this, "OnDisable"); }
        internal override void OnDestroyed() { Engine.Send(this, "OnDestroy"); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        double resumeAt;
        int resumeFrame;
        Coroutine waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (waitingFor != null) return waitingFor.done;
                return Engine.frameCount >= resumeFrame && Engine.now >= resumeAt - 1e-6;
            }
        }

        internal void Resume()
        {
            waitingFor = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = top.Current;
                resumeFrame = Engine.frameCount + 1;
                resumeAt = 0;
                if (y is WaitForSeconds) resumeAt = Engine.now + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine) waitingFor = (Coroutine)y;
                else if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                return;
            }
        }
    }

    /// <summary>The host's side: builds scenes, runs frames and presses what a player presses.</summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Func<bool>> frameTasks = new List<Func<bool>>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        internal static double now, unscaledNow;
        internal static int frameCount;

        /// <summary>Seconds per frame before Time.timeScale.</summary>
        public static float FrameTime = 0.02f;
        /// <summary>The name of the last scene loaded.</summary>
        public static string LoadedScene { get; internal set; }
        /// <summary>True once the game has called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Back to an empty world: no objects, default time, input, prefs and screen.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); coroutines.Clear(); invokes.Clear(); frameTasks.Clear();
            pendingDestroy.Clear(); scenes.Clear(); pendingScene = null;
            now = 0; unscaledNow = 0; frameCount = 0; FrameTime = 0.02f;
            LoadedScene = null; QuitRequested = false;
            Time.timeScale = 1; Time.deltaTime = 0;
            AudioListener.volume = 1;
            Screen.width = 1280; Screen.height = 720;
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Physics2D.Reset();
            Random.InitState(0);
        }

        /// <summary>Registers the builder that makes a scene's objects when it is loaded.</summary>
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        /// <summary>Loads a scene now, as at the end of a frame.</summary>
        public static void LoadScene(string name) { pendingScene = name; DoSceneLoad(); }

        public static void KeyDown(KeyCode key) { Input.Press(key); }
        public static void KeyUp(KeyCode key) { Input.Release(key); }
        /// <summary>Moves the mouse to a screen point (pixels from the bottom-left).</summary>
        public static void MouseMove(Vector3 screen) { Input.mousePosition = screen; }
        public static void MouseDown(Vector3 screen) { Input.mousePosition = screen; Input.Press(Input.Mouse(0)); }
        public static void MouseUp(Vector3 screen) { Input.mousePosition = screen; Input.Release(Input.Mouse(0)); }
        /// <summary>Press and release at a screen point: one frame down, one frame up.</summary>
        public static void Tap(Vector3 screen)
        {
            MouseDown(screen); Step();
            MouseUp(screen); Step();
        }
        /// <summary>Tap at a world point, seen through Camera.main.</summary>
        public static void TapWorld(Vector3 world) { Tap(Camera.main.WorldToScreenPoint(world)); }
        /// <summary>Presses a key for one frame and releases it in the next.</summary>
        public static void PressKey(KeyCode key)
        {
            KeyDown(key); Step();
            KeyUp(key); Step();
        }

        public static void Step(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }
        /// <summary>Runs frames until this many seconds of unscaled frame time have passed.</summary>
        public static void Run(float seconds) { Step((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

        /// <summary>One frame: input, physics, Start and Update, coroutines and Invoke, tweens, end of frame.</summary>
        public static void Step()
        {
            frameCount++;
            // Every frame lasts exactly FrameTime seconds scaled by Time.timeScale, unlike Unity,
            // where deltaTime is the measured length of the last frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            unscaledNow += FrameTime;
            Input.NextFrame();
            Physics2D.Step();
            Physics.Step();

            List<MonoBehaviour> behaviours = ActiveBehaviours();
            foreach (MonoBehaviour b in behaviours) StartIfPending(b);
            // This step sends Start and Update but no LateUpdate, which Unity calls after every
            // Update.
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Send(b, "Update");

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.Ready) c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || now < inv.due - 1e-6 || inv.owner.destroyed) continue;
                if (inv.rate >= 0) inv.due += Math.Max(inv.rate, 1e-4); else invokes.Remove(inv);
                Method(inv.owner.GetType(), inv.method, 0).Invoke(inv.owner, null);
            }
            foreach (Func<bool> task in frameTasks.ToArray()) if (!task()) frameTasks.Remove(task);

            DoDestroys();
            if (pendingScene != null) DoSceneLoad();
        }

        internal static void StartIfPending(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !b.started && Live(b)) { b.started = true; Send(b, "Start"); }
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabledFlag && b.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour && ((MonoBehaviour)c).enabledFlag) list.Add((MonoBehaviour)c);
            return list;
        }

        /// <summary>Runs a task once a frame, after coroutines and Invoke, until it returns false.</summary>
        internal static void AddFrameTask(Func<bool> task) { frameTasks.Add(task); }

        internal static void Register(GameObject g) { objects.Add(g); }
        internal static void RegisterTree(GameObject root) { objects.AddRange(root.transform.Subtree()); }
        internal static List<GameObject> Objects() { return objects.FindAll(g => !g.destroyed); }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length == args) { m = candidate; break; }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message such as Start or OnTriggerEnter2D on a behaviour, if it has it.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return;
            MethodInfo m = Method(c.GetType(), message, args.Length);
            if (m == null) return;
            object result;
            // An exception thrown by a message is rethrown with its own stack trace and ends the
            // current Step, unlike Unity, which logs it and goes on with the frame.
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            pendingDestroy.Add(new KeyValuePair<Object, double>(obj, now + t));
        }

        static void DoDestroys()
        {
            List<KeyValuePair<Object, double>> due = pendingDestroy.FindAll(p => now >= p.Value - 1e-6);
            pendingDestroy.RemoveAll(p => now >= p.Value - 1e-6);
            foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            Component comp = obj as Component;
            if (comp != null && !(comp is Transform))
            {
                if (comp.gameObject.activeInHierarchy) comp.Deactivate();
                comp.OnDestroyed();
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                Drop(comp);
                return;
            }
            GameObject go = comp != null ? comp.gameObject : (GameObject)obj;
            List<GameObject> tree = go.transform.Subtree();
            foreach (GameObject g in tree)
                if (g.activeInHierarchy) g.ActivationChanged(false);
            foreach (GameObject g in tree)
                foreach (Component c in g.components.ToArray()) c.OnDestroyed();
            if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components) { c.destroyed = true; Drop(c); }
                objects.Remove(g);
            }
        }

        static void Drop(Component c)
        {
            coroutines.ForEach(co => { if (ReferenceEquals(co.owner, c)) co.done = true; });
            invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
        }

        internal static void StopCoroutines(GameObject g)
        {
            foreach (Coroutine c in coroutines) if (ReferenceEquals(c.owner.gameObject, g)) c.done = true;
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        static void DoSceneLoad()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            LoadedScene = name;
            Action build;
            // A name with no registered builder still destroys the old scene's root objects and
            // sets LoadedScene, then builds nothing. Unity instead logs an error for an unknown
            // scene and keeps the current one.
            if (scenes.TryGetValue(name, out build)) build();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public enum KeyCode
    {
        None = 0, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    /// <summary>Keys and mouse buttons: Down and Up hold for the one frame after the press or release.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); pressed.Clear(); released.Clear();
            mousePosition = Vector3.zero;
        }
        internal static void Press(KeyCode k) { pressed.Add(k); }
        internal static void Release(KeyCode k) { released.Add(k); }
        internal static void NextFrame()
        {
            down.Clear(); up.Clear();
            foreach (KeyCode k in pressed) { down.Add(k); held.Add(k); }
            foreach (KeyCode k in released) { up.Add(k); if (!pressed.Contains(k)) held.Remove(k); }
            pressed.Clear(); released.Clear();
        }
        /// <summary>Mouse buttons are kept with the keys, under codes below zero.</summary>
        internal static KeyCode Mouse(int button) { return (KeyCode)(-1 - button); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(Mouse(button)); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(Mouse(button)); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(Mouse(button)); }
        /// <summary>Horizontal and Vertical from the arrow keys and A/D, W/S.</summary>
        public static float GetAxis(string axisName)
        {
            // The value jumps at once to -1, 0 or 1 from held keys, as Unity's GetAxisRaw does.
            // Unity's GetAxis eases these axes toward the value over several frames.
            if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0);
            if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
            return 0;
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        /// <summary>
        /// This only sets QuitRequested and frames keep running, whereas Unity's Quit closes a
        /// built player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>Values kept for the whole run, across scene loads.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, and Engine.Reset clears them. Unity stores
        /// PlayerPrefs on disk, so they outlast the program.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        /// <summary>The host may turn the log off.</summary>
        public static bool enabled = true;
        public static void Log(object message) { if (enabled) Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
