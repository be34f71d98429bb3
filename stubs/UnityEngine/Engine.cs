// Stands in for the Unity engine: the frame loop that the host's part runs, time, input and logs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine's player loop. One frame is one fixed step: Start for new behaviours,
    /// FixedUpdate, the physics step, Update, coroutines, then a pending scene load.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Step()
        {
            Time.frameCount++;
            Input.NextFrame();
            // Behaviours made by a Start are started in the same pass.
            for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0;)
                foreach (MonoBehaviour behaviour in fresh)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            SendAll("FixedUpdate");
            Physics2D.Step();
            SendAll("Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeSelf) coroutines.Remove(coroutine);
                else if (coroutine.resumeFrame <= Time.frameCount && !coroutine.Advance()) coroutines.Remove(coroutine);
            }
            SceneManager.LoadPending();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void SendAll(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && behaviour.gameObject.activeSelf) behaviour.Send(message);
        }
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space, Return, X }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the first frame of a press.
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        // The host's part presses and releases keys, and sets an axis for the next frame.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
            // A key pressed again after its release is a new press.
            heldBefore.Remove(key);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void NextFrame()
        {
            pressed = new HashSet<KeyCode>(held.Except(heldBefore));
            heldBefore = new HashSet<KeyCode>(held);
        }

        internal static void EndFrame() => axes.Clear();
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// A folder for save files under the user's home.
        /// </summary>
        public static string persistentDataPath =>
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Program")).FullName;
    }

    public static class Resources
    {
        /// <summary>
        /// Loads from Assets/Resources beside the program: a Sprite named after its file, or a
        /// prefab, a text file naming its components one a line. A missing file gives null.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", System.IO.Path.GetDirectoryName(path));
            string file = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            string name = System.IO.Path.GetFileNameWithoutExtension(file);
            if (typeof(T) == typeof(Sprite)) return new Sprite { name = name } as T;
            var prefab = new GameObject(name, false);
            foreach (string line in System.IO.File.ReadAllLines(file).Where(l => l.Trim() != ""))
                prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line.Trim())).First(t => t != null));
            return prefab as T;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static string activeScene = "", pendingScene;

        /// <summary>
        /// Raised once a scene has loaded; the host's part builds its objects here.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            if (string.IsNullOrEmpty(sceneName)) Debug.LogError("Cannot load a scene without a name.");
            else pendingScene = sceneName;
        }

        internal static void LoadPending()
        {
            if (pendingScene == null) return;
            activeScene = pendingScene;
            pendingScene = null;
            foreach (GameObject gameObject in Engine.objects) gameObject.isDestroyed = true;
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
