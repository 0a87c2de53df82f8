// Stand-in for the Unity engine core (UnityEngine): Time, Application, Debug, PlayerPrefs, Input, Screen, attributes and yields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        // Settings: APP_VERSION, APP_DATA_PATH, APP_NETWORK ("carrier", "none" or wifi by default).
        public static string version { get { return Environment.GetEnvironmentVariable("APP_VERSION") ?? "1.0"; } }
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("APP_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".geo-app");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string streamingAssetsPath { get { return Path.Combine(EngineLoop.ContentRoot, "StreamingAssets"); } }
        public static NetworkReachability internetReachability
        {
            get
            {
                var n = Environment.GetEnvironmentVariable("APP_NETWORK");
                return n == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : n == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); EngineLoop.QuitRequested = true; }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger unityLogger { get; } = new Logger();
        public static void Log(object message) { Write(message?.ToString() ?? "Null", false); }
        public static void LogWarning(object message) { Write(message?.ToString() ?? "Null", false); }
        public static void LogError(object message) { Write(message?.ToString() ?? "Null", true); }
        internal static void Write(string line, bool error)
        {
            lock (EngineLoop.Log) EngineLoop.Log.Add(line);
            // Errors are printed even when logEnabled is false, unlike Unity, where turning
            // logEnabled off silences every log type.
            if (unityLogger.logEnabled || error) (error ? Console.Error : Console.Out).WriteLine(line);
        }
    }

    public static class PlayerPrefs
    {
        static string s_Path;
        static Dictionary<string, object> s_Data;

        static Dictionary<string, object> Data
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Data == null || s_Path != path)
                {
                    s_Path = path;
                    s_Data = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) : new Dictionary<string, object>();
                }
                return s_Data;
            }
        }
        static void Save() { File.WriteAllText(s_Path, JsonConvert.SerializeObject(s_Data)); }
        internal static void Reload() { s_Data = null; }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static void DeleteKey(string key) { Data.Remove(key); Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Data.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        /// <summary>
        /// Each Set writes the file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = (long)value; Save(); }
        public static void SetString(string key, string value) { Data[key] = value; Save(); }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, D = 100, Mouse0 = 323 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Input is read by the scripts; the host or a test sets what the user does through the settable members.
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static HashSet<KeyCode> KeysDown { get; } = new HashSet<KeyCode>();
        public static HashSet<KeyCode> KeysUp { get; } = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }
        /// <summary>
        /// This is always false in this stub, unlike Unity, which reports whether the button is
        /// held. Only key sets and touches can be driven here.
        /// </summary>
        public static bool GetMouseButton(int button) { return false; }
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static Rect safeArea { get; set; } = new Rect(0, 0, 1080, 1920);
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Transform transform { get; set; }
    }

    public static class Physics
    {
        // No physics scene: nothing lies between two points.
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class ExecuteInEditMode : Attribute { }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void SetDone()
        {
            if (isDone) return;
            isDone = true; progress = 1;
            completed?.Invoke(this);
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal MonoBehaviour m_Owner;
        internal bool m_Stopped, m_Done;
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_YieldFrame;
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
