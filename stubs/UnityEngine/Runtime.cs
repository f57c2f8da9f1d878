// Stand-in for Unity's static engine services (not Unity's code): Time, PlayerPrefs, Application,
// Screen, Cursor, QualitySettings and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// These are plain fields that change only when assigned. Unity advances deltaTime, time
        /// and the unscaled values every frame, and lets scripts set only timeScale and
        /// fixedDeltaTime.
        /// </summary>
        public static float deltaTime, unscaledDeltaTime, fixedDeltaTime = 0.02f, time, unscaledTime, timeScale = 1f;
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; fixedDeltaTime = 0.02f; timeScale = 1f; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values stay in memory only, unlike Unity, which saves them to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static void Quit() { Host.QuitCalled = true; Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); }
    }

    public static class Screen
    {
        public static bool fullScreen = true;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Debug
    {
        public static void Log(object message) { string s = message == null ? "Null" : message.ToString(); Host.Log.Add(s); Console.WriteLine(s); }
        public static void LogError(object message) { Log(message); }
        public static void LogException(Exception e) { Host.Exceptions.Add(e); Console.WriteLine(e); }
    }
}
