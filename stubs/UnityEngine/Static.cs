// Stand-in for the Unity engine's static services: Time, Debug, Application, SystemInfo, PlayerPrefs (kept in a file in the save folder), Input, GUILayout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    // Advanced by Engine.Step only.
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;
        internal static double s_FixedTime;
        internal static int s_FrameCount;
        static float s_TimeScale = 1f;

        public static float time { get { return (float)s_Time; } }
        public static float unscaledTime { get { return (float)s_UnscaledTime; } }
        public static int frameCount { get { return s_FrameCount; } }
        // The fixed step inside FixedUpdate.
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value; }
        }

        internal static void ResetAll()
        {
            s_Time = s_UnscaledTime = s_FixedTime = 0;
            s_FrameCount = 0;
            s_TimeScale = 1f;
            deltaTime = unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
        }
    }

    // Writes to Console.Out, prefixed "[Log] ", "[Warning] ", "[Error] ", "[Exception] ".
    public static class Debug
    {
        static void Write(string kind, object message) { Console.Out.WriteLine("[" + kind + "] " + (message == null ? "Null" : message.ToString())); }

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception exception) { Write("Exception", exception); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public static class Application
    {
        static string s_PersistentDataPath;

        static Application()
        {
            string root = Path.Combine(Path.GetTempPath(), "engine-standin");
            dataPath = Path.Combine(root, "Assets");
            persistentDataPath = Path.Combine(root, "persistent");
        }

        // Settable by the host; they survive Engine.Reset.
        public static string dataPath { get; set; }

        // The folder is made when set, as the player guarantees it exists.
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath; }
            set
            {
                Directory.CreateDirectory(value);
                s_PersistentDataPath = value;
                PlayerPrefs.s_Loaded = false;
            }
        }

        /// <summary>
        /// This is settable here and starts as Android whatever the machine; in Unity it is
        /// read-only and reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        // Recorded in Engine.OpenedUrls and logged.
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Debug.Log("OpenURL: " + url);
        }

        // Recorded in Engine.LoadedScenes; Engine.SceneRequested is raised at the start of the next Step.
        public static void LoadLevelAdditive(string name) { Engine.RequestScene(name); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Every run gets this same fixed value here; Unity returns an identifier of the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "00000000-0000-0000-0000-000000000001"; } }
    }

    // Kept in PlayerPrefs.json in Application.persistentDataPath: read on first use after that path
    // is set, written by Save (and by the host when it quits). Engine.Reset clears the values.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, object> s_Values = new Dictionary<string, object>();
        internal static bool s_Loaded;

        // What the file holds, by value type.
        sealed class Stored
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (!s_Loaded)
                {
                    s_Loaded = true;
                    s_Values = new Dictionary<string, object>();
                    string file = Path.Combine(Application.persistentDataPath, FileName);
                    if (File.Exists(file))
                    {
                        Stored stored = JsonSerializer.Deserialize<Stored>(File.ReadAllText(file));
                        foreach (var pair in stored.Ints) s_Values[pair.Key] = pair.Value;
                        foreach (var pair in stored.Floats) s_Values[pair.Key] = pair.Value;
                        foreach (var pair in stored.Strings) s_Values[pair.Key] = pair.Value;
                    }
                }
                return s_Values;
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T typed ? typed : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void DeleteAll()
        {
            s_Values = new Dictionary<string, object>();
            s_Loaded = true;
        }

        public static void Save()
        {
            Stored stored = new Stored();
            foreach (var pair in Values)
            {
                if (pair.Value is int i) stored.Ints[pair.Key] = i;
                else if (pair.Value is float f) stored.Floats[pair.Key] = f;
                else stored.Strings[pair.Key] = (string)pair.Value;
            }
            File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), JsonSerializer.Serialize(stored));
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    /// <summary>
    /// Set by the host: touches stay until changed; a key set down counts for the next Step only.
    /// </summary>
    public static class Input
    {
        static Touch[] s_Touches = new Touch[0];
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index) { return s_Touches[index]; }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        public static void SetTouches(params Touch[] touches) { s_Touches = touches; }

        public static void SetTouch(Touch touch) { s_Touches = new[] { touch }; }

        public static void ClearTouches() { s_Touches = new Touch[0]; }

        public static void SetKeyDown(KeyCode key)
        {
            if (key != KeyCode.None)
            {
                s_Down.Add(key);
            }
        }

        internal static void EndFrame() { s_Down.Clear(); }

        internal static void ResetAll()
        {
            s_Touches = new Touch[0];
            s_Down.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public sealed class GUILayoutOption
    {
    }

    // Nothing is drawn; Button returns true once for each label the host pressed.
    public static class GUILayout
    {
        internal static readonly List<string> s_Pressed = new List<string>();

        public static void Press(string label) { s_Pressed.Add(label); }

        public static bool Button(string text, params GUILayoutOption[] options) { return s_Pressed.Remove(text); }

        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }
    }
}
