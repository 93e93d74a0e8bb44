// Stand-in for the Unity engine's services: Time, Debug, Application, PlayerPrefs (in memory),
// Input (values the host sets), Resources (blank placeholder assets) and WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Application
    {
        internal static int pendingLevel = -1;

        public static int loadedLevel { get; internal set; }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index) { pendingLevel = index; }

        public static void OpenURL(string url) { Host.Record("OpenURL " + url); }
        public static void Quit() { Host.Record("Quit"); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        /// <summary>
        /// Stays true while the key is in keysDown; Unity's is true only in the frame the key went
        /// down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Resources
    {
        /// <summary>
        /// Any path gives a new blank asset here, whereas Unity returns null when no asset exists
        /// at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
