// Stand-in for the Unity engine and the Android device (not either of them): the application,
// saved preferences, the log, and Java calls that are logged instead of reaching a phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>A folder on this machine; the host may point it elsewhere.</summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");

        /// <summary>
        /// Starts at NotReachable, the enum's first value, until the host sets it. Unity reports
        /// the device's real connection.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; }

        /// <summary>Writes a blank 1x1 PNG under persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
        }

        /// <summary>
        /// Only logs the URL. Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>
        /// Logs, saves PlayerPrefs and sets a flag for Engine, rather than ending the player itself
        /// as Unity's Quit does.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>
        /// Returns an operation that is already done and unloads nothing. Unity unloads unused
        /// assets in the background.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1f };
    }

    /// <summary>Kept in memory, written to PlayerPrefs.json under persistentDataPath by Save and on quit, read at first use.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        internal static void Unload() => values = null;

        static string Get(string key, char type) =>
            Values.TryGetValue(key, out var v) && v.Length > 1 && v[0] == type ? v.Substring(2) : null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void SetInt(string key, int value) => Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Values[key] = "s:" + value;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, 'f') is string s ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>A Java object on the device: every call is logged with its arguments.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) : this(className)
        {
            Debug.Log($"Android: new {className}({Join(args)})");
        }

        AndroidJavaObject(string className) { this.className = className; }

        public override string ToString() => className;

        static string Join(object[] args) => string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a?.ToString() ?? "null"));

        /// <summary>
        /// Here the Java result is faked: a string gives the text "class.member", an object gives a
        /// wrapper with that name, and any other type gives its default. Unity returns the value
        /// from Java.
        /// </summary>
        static T Result<T>(string what)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(what);
            if (typeof(T) == typeof(string)) return (T)(object)what;
            return default;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log($"Android: {className}.{methodName}({Join(args)})");
            foreach (var runnable in args.OfType<AndroidJavaRunnable>()) runnable();
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Result<T>(className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log($"Android: {className}.{methodName}({Join(args)})");
            return Result<T>(className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName) => Result<T>(className + "." + fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, new object[0]) { }
    }
}
