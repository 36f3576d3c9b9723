// Stand-in for the Unity engine: scenes, input, time, application, resources and logging.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return Engine.Objects().FindAll(go => go.transform.parent == null).ToArray();
        }
    }

    public static class SceneManager
    {
        /// <summary>Raised while a scene loads: the host builds the scene's objects here.</summary>
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>The scene is swapped at the start of the next frame, as in Unity.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }

        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }

        internal static void RaiseSceneLoaded(int index)
        {
            if (sceneLoaded != null) sceneLoaded(new Scene { buildIndex = index }, LoadSceneMode.Single);
        }

        internal static void ClearHandlers() { sceneLoaded = null; }
    }
}

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>True during the frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1;

        internal static void Advance(float seconds)
        {
            realtimeSinceStartup += seconds;
            // No upper limit applies to deltaTime here, unlike Unity, which caps it at
            // Time.maximumDeltaTime.
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0;
            deltaTime = 0;
            realtimeSinceStartup = 0;
            timeScale = 1;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH when set, else a folder in the home directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".towerdefence");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit() { Host.HasQuit = true; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        // The system's setting until a script asks for another.
        public static int sleepTimeout = -2;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>Resources/&lt;path&gt;.xml beside the game's assembly, or null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            // Any type other than TextAsset gives null here, and only .xml files are read, unlike
            // Unity, which loads assets of any type and extension.
            if (systemTypeInstance != typeof(TextAsset) || !File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }
}
