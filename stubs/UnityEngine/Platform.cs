// Stand-in for the Unity engine (not Unity itself): logging, application, screen, PlayerPrefs,
// input, resources, web requests and the Android bridge (which only records and prints its calls).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public enum SystemLanguage { English = 10, Unknown = 43 }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2 }
    public enum DeviceOrientation { Portrait = 1, PortraitUpsideDown = 2 }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Application
    {
        public static readonly List<string> openedUrls = new();
        public static bool quitRequested;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is the folder holding the PlayerPrefs file, not the per-application data folder
        /// that Unity gives on each platform.
        /// </summary>
        public static string persistentDataPath => Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.FilePath));
        /// <summary>
        /// It only records and prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("[app] open " + url); }
        /// <summary>
        /// It only sets quitRequested, and the program keeps running; Unity's Quit closes the
        /// player.
        /// </summary>
        public static void Quit() { quitRequested = true; Debug.Log("[app] quit"); }
        internal static void Reset() { openedUrls.Clear(); quitRequested = false; systemLanguage = SystemLanguage.English; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, assignable fields; in Unity, width and height are read-only properties
        /// that report the real screen or window size.
        /// </summary>
        public static int width = 720, height = 1280;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "PC stand-in";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    /// <summary>Kept in a file: PLAYERPREFS_PATH, or playerprefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") is { Length: > 0 } p ? p : "playerprefs.txt";
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t', 3);
                        if (p.Length < 3) continue;
                        string key = Uri.UnescapeDataString(p[1]), val = Uri.UnescapeDataString(p[2]);
                        prefs[key] = p[0] == "i" ? int.Parse(val, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(val, CultureInfo.InvariantCulture) : val;
                    }
                return prefs;
            }
        }
        internal static void Unload() => prefs = null;
        /// <summary>
        /// The file is written only when Save is called, unlike Unity, which also writes
        /// PlayerPrefs to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Prefs)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                sb.Append(t).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t')
                  .Append(Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, sb.ToString());
        }
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) => Prefs.Remove(key);
        public static void DeleteAll() => Prefs.Clear();
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetFloat(string key, float value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value ?? "";
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    public enum KeyCode { Space = 32, Escape = 27, Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
    }

    /// <summary>Keys, mouse and touches: the host sets them, and they hold from the next frame on.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new(), down = new(), up = new(), nextDown = new(), nextUp = new();
        static Touch[] nextTouches = new Touch[0];
        public static Touch[] touches { get; private set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Vector3 mousePosition { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.Portrait;
        public static bool GetKey(KeyCode k) => held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => down.Contains(k);
        public static bool GetKeyUp(KeyCode k) => up.Contains(k);
        public static bool GetMouseButton(int b) => held.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonDown(int b) => down.Contains(KeyCode.Mouse0 + b);
        public static bool GetMouseButtonUp(int b) => up.Contains(KeyCode.Mouse0 + b);
        public static Touch GetTouch(int i) => touches[i];

        public static void Press(KeyCode k) { nextDown.Add(k); }
        public static void Release(KeyCode k) { nextUp.Add(k); }
        public static void MouseDown(Vector3 screen) { mousePosition = screen; Press(KeyCode.Mouse0); }
        public static void MouseUp() => Release(KeyCode.Mouse0);
        public static void SetTouches(params Touch[] t) => nextTouches = t;

        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (var k in nextDown) { held.Add(k); down.Add(k); }
            foreach (var k in nextUp) { held.Remove(k); up.Add(k); }
            nextDown.Clear(); nextUp.Clear();
            touches = nextTouches;
        }
        internal static void EndFrame()
        {
            // A touch that began is stationary in the next frame; one that ended is gone.
            nextTouches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => { if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) t.phase = TouchPhase.Stationary; return t; }).ToArray();
        }
        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear();
            touches = nextTouches = new Touch[0]; mousePosition = Vector3.zero;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>Text files come from the Resources folder beside the program; other assets are those the host added.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = Host.Resource(path);
            if (o != null && systemTypeInstance.IsInstanceOfType(o)) return o;
            if (systemTypeInstance != typeof(TextAsset)) return null;
            foreach (string ext in new[] { ".txt", ".bytes", ".json", ".csv", "" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    /// <summary>A real HTTP GET. WWW_MAP ("host=folder;host2=http://127.0.0.1:8080") sends a host to a
    /// folder or a server of this machine. Offline it ends with error set.</summary>
    public class WWW
    {
        static readonly HttpClient client = new() { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task<byte[]> task;
        string err;
        public WWW(string url)
        {
            task = Fetch(Map(url));
        }
        public bool isDone => task.IsCompleted;
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : null;
        public string error { get { if (!isDone) return null; if (task.IsCompletedSuccessfully) return null; return err ??= task.Exception?.GetBaseException().Message ?? "failed"; } }
        public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
        public Texture2D texture { get { var t = new Texture2D(2, 2); if (bytes != null) t.LoadImage(bytes); return t; } }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");

        static string Map(string url)
        {
            string map = Environment.GetEnvironmentVariable("WWW_MAP");
            if (string.IsNullOrEmpty(map) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u)) return url;
            foreach (string pair in map.Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                if (kv.Length == 2 && kv[0] == u.Host) return kv[1].TrimEnd('/') + u.AbsolutePath;
            }
            return url;
        }

        static async System.Threading.Tasks.Task<byte[]> Fetch(string target)
        {
            if (!target.Contains("://")) return await File.ReadAllBytesAsync(target);
            var r = await client.GetAsync(target);
            r.EnsureSuccessStatusCode();
            return await r.Content.ReadAsByteArrayAsync();
        }
    }

    /// <summary>The Android runtime is not here: calls are recorded and printed.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new();
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new " + className, args); }
        protected AndroidJavaObject(string className, bool quiet) { this.className = className; }
        protected static void Record(string what, object[] args)
        {
            string s = what + "(" + string.Join(", ", args.Select(a => a?.ToString() ?? "null")) + ")";
            calls.Add(s); Debug.Log("[android] " + s);
        }
        public void Call(string method, params object[] args) => Record(className + "." + method, args);
        public T Call<T>(string method, params object[] args) { Record(className + "." + method, args); return Result<T>(className + "." + method); }
        public T CallStatic<T>(string method, params object[] args) { Record(className + "." + method, args); return Result<T>(className + "." + method); }
        public T GetStatic<T>(string field) { Record(className + "." + field, new object[0]); return Result<T>(className + "." + field); }
        /// <summary>
        /// It returns the called name for string, a new unrecorded object for AndroidJavaObject,
        /// and the default value (0, false or null) for any other type, where Unity would return
        /// the Java call's real result.
        /// </summary>
        static T Result<T>(string what) => typeof(T) == typeof(string) ? (T)(object)what : typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(what, true) : default;
        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
