// Stand-in for the game engine's runtime services (UnityEngine): Time, Random, Screen, Input, Camera, Application,
// PlayerPrefs (a JSON file in persistentDataPath), Debug (to the console), Physics and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Unity smooths deltaTime and steps fixedTime by the fixed timestep, and
        /// realtimeSinceStartup follows the real clock; here all three mirror what Advance sets.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedTime => time;
        public static float realtimeSinceStartup => unscaledTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get => s_TimeScale; set => s_TimeScale = Math.Max(0f, value); }

        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0f; frameCount = 0; s_TimeScale = 1f; }

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds; unscaledTime += seconds;
            deltaTime = seconds * s_TimeScale; time += deltaTime;
            frameCount++;
        }
    }

    public static class Random
    {
        static System.Random s_Random = new System.Random();
        /// <summary>Seeds the generator, so that a run or test repeats its draws.</summary>
        public static void InitState(int seed) => s_Random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);
        /// <summary>
        /// Unity's float Range may return max itself; NextDouble stays below 1, so here max is
        /// never drawn.
        /// </summary>
        public static float Range(float min, float max) => min + (float)(s_Random.NextDouble() * (max - min));
        public static float value => (float)s_Random.NextDouble();
    }

    public enum TextAlignment { Left, Center, Right }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static float dpi = 160;
        public static int sleepTimeout;
    }

    public struct Touch
    {
        public Vector2 position;
        public int fingerId;
    }

    /// <summary>The input state; a run or test sets it before a frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] mouseButton = new bool[3], mouseButtonDown = new bool[3], mouseButtonUp = new bool[3];
        public static List<Touch> touches = new List<Touch>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static int touchCount => touches.Count;
        internal static void Reset()
        {
            mousePosition = Vector3.zero; mouseButton = new bool[3]; mouseButtonDown = new bool[3]; mouseButtonUp = new bool[3];
            touches.Clear(); axes.Clear();
        }
        public static Touch GetTouch(int i) => touches[i];
        public static bool GetMouseButton(int b) => mouseButton[b];
        public static bool GetMouseButtonDown(int b) => mouseButtonDown[b];
        public static bool GetMouseButtonUp(int b) => mouseButtonUp[b];
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 360f;
        static Camera s_Main;
        /// <summary>The scene's main camera; the engine's scene holds one, so the stand-in makes it when first asked.</summary>
        public static Camera main
        {
            get
            {
                if (s_Main == null) s_Main = new GameObject("Main Camera").AddComponent<Camera>();
                return s_Main;
            }
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = orthographicSize * 2f / Screen.height;
            return transform.position + new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
        }
    }

    public enum SystemLanguage { English = 10, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static bool runInBackground;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> openedUrls = new List<string>();
        public static bool isQuitRequested;

        /// <summary>The setting GAME_DATA_DIR, else data/ under the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "data" : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// Unity hands the address to the system to open; this stub only records it in openedUrls
        /// and logs it.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Unity ends the player here; the stub only sets isQuitRequested, so the run goes on.
        /// </summary>
        public static void Quit() { isQuitRequested = true; Debug.Log("Application.Quit"); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Values == null || s_File != file)
                {
                    s_File = file;
                    s_Values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) : new Dictionary<string, object>();
                }
                return s_Values;
            }
        }
        internal static void Reload() => s_Values = null;
        /// <summary>
        /// Every change writes the whole file at once, whereas Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object v) { Values[key] = v; Save(); }
        public static void SetString(string key, string v) => Set(key, v);
        public static void SetInt(string key, int v) => Set(key, v);
        public static void SetFloat(string key, float v) => Set(key, v);
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out object v) ? System.Convert.ToString(v) : def;
        public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out object v) ? System.Convert.ToInt32(v) : def;
        public static float GetFloat(string key, float def = 0f) => Values.TryGetValue(key, out object v) ? System.Convert.ToSingle(v) : def;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() => File.WriteAllText(s_File ?? Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Values));
    }

    public static class Debug
    {
        /// <summary>False, as in a release build; only a test sets it.</summary>
        public static bool isDebugBuild;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
        /// <summary>
        /// Empty: Unity draws the line in the scene view, but the stub draws nothing.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// The header text is dropped; Unity's attribute keeps it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    /// <summary>
    /// min and max are dropped; Unity's attribute keeps them in its fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0, m_Type1;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t0, Type t1) { m_Type0 = t0; m_Type1 = t1; }
    }
    public class PropertyAttribute : Attribute { }
    /// <summary>The script's place in the frame: lower orders run their Start and Update first.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DefaultExecutionOrder : Attribute
    {
        public int order { get; }
        public DefaultExecutionOrder(int order) { this.order = order; }
    }
}
