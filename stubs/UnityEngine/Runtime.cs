// Stand-in for Unity's runtime services (UnityEngine): Time, Input fed by the host, Screen,
// Application, PlayerPrefs (kept in a file when the host names one), Resources and Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static float s_time, s_deltaTime = 0.02f;
        public static float time { get { return s_time; } }
        public static float deltaTime { get { return s_deltaTime; } }
        /// <summary>
        /// Read from the host and cannot be set, unlike Unity's Time.fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime { get { return EngineHost.FrameTime; } }
    }

    public enum TouchPhase { Began, Moved, Ended = 3, Canceled }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public enum KeyCode { Alpha5 = 53, Mouse0 = 323 }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class Input
    {
        private static readonly List<Touch> s_touches = new List<Touch>();
        private static Vector2? s_finger;
        private static bool s_fingerWasDown;

        public static Vector3 acceleration { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; }

        public static Touch[] touches { get { return s_touches.ToArray(); } }
        /// <summary>
        /// At most one touch exists, since the host drives a single finger.
        /// </summary>
        public static int touchCount { get { return s_touches.Count; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }
        public static Vector3 mousePosition { get { return s_finger.HasValue ? (Vector3)s_finger.Value : Vector3.zero; } }
        // The device has no keyboard: no key is ever down.
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }

        /// <summary>Host: puts one finger on the screen at the point, or lifts it with null.</summary>
        public static void SetFinger(Vector2? position) { s_finger = position; }

        internal static void FrameStarted()
        {
            s_touches.Clear();
            bool down = s_finger.HasValue;
            if (down || s_fingerWasDown)
            {
                // A finger held down always reports Moved, even when it has not moved; Unity
                // reports Stationary then, and this enum has no Stationary member.
                TouchPhase phase = !s_fingerWasDown ? TouchPhase.Began : down ? TouchPhase.Moved : TouchPhase.Ended;
                s_touches.Add(new Touch { position = down ? s_finger.Value : s_lastFinger, phase = phase });
            }
            if (down) s_lastFinger = s_finger.Value;
            s_fingerWasDown = down;
        }

        private static Vector2 s_lastFinger;

        internal static void Clear()
        {
            s_touches.Clear();
            s_finger = null;
            s_fingerWasDown = false;
            acceleration = Vector3.zero;
            deviceOrientation = DeviceOrientation.Unknown;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 960 by 640 unless the host assigns other values; in Unity these are read-only
        /// and come from the device.
        /// </summary>
        public static int width = 960;
        public static int height = 640;
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Application
    {
        internal static string s_loadedLevelName = string.Empty;
        public static int targetFrameRate { get; set; }
        public static string loadedLevelName { get { return s_loadedLevelName; } }
        public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }
        public static void OpenURL(string url) { EngineHost.OpenURL(url); }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();
        private static string s_file;

        /// <summary>Host: keeps the prefs in this file (loaded now, written on each change); null keeps them in memory.</summary>
        public static void UseFile(string path)
        {
            s_file = path;
            s_values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Uri.UnescapeDataString(parts[1]), value = Uri.UnescapeDataString(parts[2]);
                var culture = System.Globalization.CultureInfo.InvariantCulture;
                if (parts[0] == "i") s_values[key] = int.Parse(value, culture);
                else s_values[key] = value;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { EngineHost.CheckNotConstructing("GetInt"); object v; return s_values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { EngineHost.CheckNotConstructing("GetString"); object v; return s_values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static bool HasKey(string key) { EngineHost.CheckNotConstructing("HasKey"); return s_values.ContainsKey(key); }
        public static void SetInt(string key, int value) { EngineHost.CheckNotConstructing("SetInt"); s_values[key] = value; Save(); }
        public static void SetString(string key, string value) { EngineHost.CheckNotConstructing("SetString"); s_values[key] = value; Save(); }
        public static void DeleteAll() { EngineHost.CheckNotConstructing("DeleteAll"); s_values.Clear(); Save(); }

        public static void Save()
        {
            if (s_file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in s_values)
            {
                string type = pair.Value is int ? "i" : "s";
                string value = Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture);
                lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(value));
            }
            File.WriteAllLines(s_file, lines);
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return EngineHost.LoadResource(path); }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { EngineHost.Log("Error: " + message); }
    }
}
