// A plain stand-in for the Unity engine (not Unity's code): application, input, screen,
// preferences, resources and the log.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath = Path.Combine(Path.GetTempPath(), "GameData");

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingLevel = name; }
        public static string loadedLevelName { get { return Host.level; } }

        /// <summary>A folder on this machine, created when first used; the host may set it.</summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        /// <summary>The asset the host registered under that name, else null.</summary>
        public static Object Load(string path) { return Host.assets.TryGetValue(path, out Object o) ? o : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message)
        {
            Host.Errors++;
            Console.WriteLine("ERROR: " + message);
        }

        public static void LogException(Exception e)
        {
            Host.Errors++;
            Console.WriteLine("EXCEPTION: " + e.GetType().Name + ": " + e.Message + " (in "
                + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
        }
    }

    public static class Input
    {
        internal static bool held, downPending, upPending, down, up;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        /// <summary>True only in the frame after the press.</summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        /// <summary>True only in the frame after the release.</summary>
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        internal static void NextFrame()
        {
            down = downPending;
            up = upPending;
            downPending = upPending = false;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scripts name this namespace in a using directive; nothing in it is called.</summary>
    public static class SceneManager { }
}
