// Stand-in for Unity's player loop (not Unity itself): the host loads scenes, runs frames, presses
// keys and moves the player through triggers; the loop calls the scripts as Unity would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameLength = 1f / 64;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static int frameCount;
        internal static string nextScene;
        internal static KeyCode? pressed;
        static readonly List<(GameObject trigger, Collider player)> inside = new List<(GameObject, Collider)>();

        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Frame()
        {
            frameCount++;
            // Each frame is a fixed 1/64 s scaled by timeScale, and FixedUpdate runs exactly once
            // per frame. Unity uses measured frame times and may run FixedUpdate zero or several
            // times in a frame.
            Time.deltaTime = FrameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Live(false)) Start(script);
            foreach (var script in Live(true)) script.Send("FixedUpdate");
            foreach (var (trigger, player) in inside.ToList())
            {
                if (Touches(trigger)) Tell(trigger, "OnTriggerStay", player);
            }
            foreach (var script in Live(true)) script.Send("Update");
            foreach (var script in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Scripts).ToList()) script.RunCoroutines();
            pressed = null;
            if (nextScene != null) Load();
        }

        public static void Press(KeyCode key)
        {
            pressed = key;
            Frame();
        }

        public static void Enter(GameObject trigger, Collider player)
        {
            if (!Touches(trigger)) return;
            inside.Add((trigger, player));
            Tell(trigger, "OnTriggerEnter", player);
        }

        public static void Exit(GameObject trigger, Collider player)
        {
            if (inside.Remove((trigger, player)) && Touches(trigger)) Tell(trigger, "OnTriggerExit", player);
        }

        static bool Touches(GameObject trigger) => trigger.activeInHierarchy && trigger.GetComponent<Collider>()?.enabled == true;

        static void Tell(GameObject trigger, string message, Collider player)
        {
            foreach (var script in trigger.Scripts.ToList()) script.Send(message, player);
        }

        static void Start(MonoBehaviour script)
        {
            script.started = true;
            script.Send("Start");
        }

        static List<MonoBehaviour> Live(bool started) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Scripts).Where(s => s.enabled && s.started == started).ToList();

        // The old scene's objects are disabled and dropped, the new one is built, and only then
        // do its active objects get Awake and OnEnable, in creation order.
        static void Load()
        {
            string name = nextScene;
            nextScene = null;
            foreach (var o in objects.Where(o => o.activeInHierarchy).ToList()) o.Notify(false);
            objects = new List<GameObject>();
            inside.Clear();
            loading = true;
            SceneManager.scenes[name]();
            loading = false;
            foreach (var o in objects.ToList()) o.Wake();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static double time;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => PlayerLoop.pressed == key;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory, and only ints are kept. Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static IReadOnlyDictionary<string, int> All => values;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Prints the URL instead of opening it, as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The host registers each scene as the function that builds it.
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        /// <summary>
        /// Returns nothing, unlike Unity's AsyncOperation, and the scene is swapped at the end of
        /// the current Frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => PlayerLoop.nextScene = sceneName;
    }
}

namespace UnityEngine.Advertisements
{
}
