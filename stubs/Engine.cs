// Stand-in for the Unity engine, not Unity's code: saved values, the window, the log and the
// frames that src/ relies on, written from its calls and comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Ints by key, 0 for a missing key, kept in PlayerPrefs.txt in the working directory.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string file = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadLines(file).Select(line => line.Split('\t')).ToDictionary(parts => parts[0], parts => int.Parse(parts[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(file);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// The host's frame loop: Start before a behaviour's first Update, then Update, then the scene
    /// load asked for during the frame.
    /// </summary>
    public static class Frames
    {
        public static void Run()
        {
            List<MonoBehaviour> starting;
            while ((starting = Unstarted().ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in starting)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Live().ToList())
            {
                behaviour.Call("Update");
            }
            SceneManager.FinishLoad();
        }

        /// <summary>
        /// Runs frames until no scene load and no Start is pending.
        /// </summary>
        public static void RunUntilIdle()
        {
            do
            {
                Run();
            }
            while (SceneManager.loadPending || Unstarted().Any());
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            return SceneManager.roots.ToList().SelectMany(root => root.Behaviours()).Where(behaviour => behaviour.awoken);
        }

        //the awoken behaviours whose Start is still pending
        private static IEnumerable<MonoBehaviour> Unstarted()
        {
            return Live().Where(behaviour => !behaviour.started);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes in build order, each built by the host; a load switches at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        private static int? pending;

        public static string activeSceneName { get; private set; } = "";

        internal static bool loadPending => pending != null;

        public static void SetBuild(params (string name, Action build)[] buildScenes)
        {
            scenes.Clear();
            scenes.AddRange(buildScenes);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            pending = scenes.FindIndex(scene => scene.name == sceneName);
        }

        //the old scene's objects are gone, the new scene is built, then its active objects wake
        internal static void FinishLoad()
        {
            if (pending == null)
            {
                return;
            }
            (string name, Action build) scene = scenes[pending.Value];
            pending = null;
            roots.Clear();
            activeSceneName = scene.name;
            scene.build();
            foreach (GameObject root in roots.ToList())
            {
                root.Wake();
            }
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToList())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToList())
            {
                listener(arg0);
            }
        }
    }
}
