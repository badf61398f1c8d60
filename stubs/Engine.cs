// Stand-in for the Unity engine's player loop, time, input, cursor, screen, quality settings,
// Application and Debug: a plain replacement, since no registry serves the Unity engine.
// Engine holds the host controls that Unity has no API for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Action> tickers = new List<Action>();
        internal static double now, fixedTime;
        internal static int frame;
        public static bool QuitRequested { get; internal set; }
        internal static int BuildIndex;

        /// <summary>Clears objects, time, input, cursor, screen, quality and scene between runs.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            tickers.Clear();
            now = fixedTime = 0;
            frame = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.pressed.Clear();
            Input.down.Clear();
            Input.axes.Clear();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Screen.currentResolution = Screen.resolutions[1];
            Screen.fullScreen = true;
            QualitySettings.level = 0;
            QuitRequested = false;
            BuildIndex = 0;
            SceneManagement.SceneManager.sceneLoaded = null;
        }

        /// <summary>Sets a serialized field by name, as loading a scene does.</summary>
        public static T Set<T>(this T target, string field, object value) where T : Object
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Fields | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return target; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Runs frames of deltaTime for that many seconds, or until the game quits.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0 && !QuitRequested; i--) Step(deltaTime);
        }

        /// <summary>One frame: Awake and OnEnable, Start, fixed steps, Update, coroutines, tweens.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            Input.down = Input.pressed;
            Input.pressed = new HashSet<KeyCode>();
            foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) Wake(go);
            ForEach(b => { if (!b.started) { b.started = true; b.Call("Start"); } });

            Time.deltaTime = deltaTime * Time.timeScale;
            now += Time.deltaTime;
            while (fixedTime + Time.fixedDeltaTime <= now + 1e-5)
            {
                fixedTime += Time.fixedDeltaTime;
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEach(b => b.Call("FixedUpdate"));
                foreach (var body in Live<Rigidbody>()) body.Step(Time.fixedDeltaTime);
                Time.deltaTime = frameDelta;
            }

            // No LateUpdate follows here; Unity calls it on every running script after Update in
            // each frame.
            ForEach(b => { if (!b.started) { b.started = true; b.Call("Start"); } b.Call("Update"); });
            foreach (var c in Live<Component>()) c.EngineUpdate();

            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (c.frame < frame && now + 1e-5 >= c.resumeAt) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Action tick in tickers.ToList()) tick();
            Input.down.Clear();
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>().ToList());

        static void ForEach(Action<MonoBehaviour> call)
        {
            foreach (var b in Live<MonoBehaviour>()) if (b.running) call(b);
        }

        /// <summary>Awake and OnEnable for the components, children included, that have not woken yet;
        /// once the object has just been activated, OnEnable for the others too.</summary>
        internal static void Wake(GameObject go, bool activated = false)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
            {
                if (c.destroyed || c.awoken && !activated) continue;
                if (!c.awoken) (c as MonoBehaviour)?.Call("Awake");
                c.awoken = true;
                if (c is Behaviour behaviour && behaviour.running) behaviour.OnEngineEnable();
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject, activated);
        }

        internal static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext()) { c.done = true; return; }
            c.frame = frame;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 s and read-only here; Unity starts at the same 0.02 s but lets scripts set
        /// it.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only these six keys exist here, so their numbers differ from Unity's KeyCode values.
    /// </summary>
    public enum KeyCode { None, E, F, Escape, LeftShift, Mouse0 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Host control: the key goes down; GetKeyDown sees it in the next frame only.</summary>
        public static void Press(KeyCode key) { if (held.Add(key)) pressed.Add(key); }
        /// <summary>Host control: the key comes up.</summary>
        public static void Release(KeyCode key) => held.Remove(key);
        /// <summary>Host control: what GetAxis returns for that axis from now on.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        // Unity draws this only in the editor's Scene view.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets the flag that stops Engine.Run; Unity shuts the running player down.
        /// </summary>
        public static void Quit() => Engine.QuitRequested = true;
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed list of three here, rebuilt on each read; Unity lists the modes the display
        /// supports.
        /// </summary>
        public static Resolution[] resolutions => new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 }, new Resolution { width = 2560, height = 1440 } };
        public static Resolution currentResolution { get; internal set; } = resolutions[1];
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }
}
