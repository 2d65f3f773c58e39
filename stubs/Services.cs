// Stand-in for the Unity engine's services: Time, Application, PlayerPrefs (a plain text file in
// the data folder), Debug (to the console), Screen, Input (touches set by the host) and Camera
// (orthographic screen-to-world mapping).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        // The data folder: GAME_DATA_DIR, or ./data when it is not set.
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "data").FullName;

        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Both only log their argument; Unity opens the address with the system's handler and
        /// writes the screenshot file.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void CaptureScreenshot(string filename) => Debug.Log("CaptureScreenshot " + filename);
    }

    /// <summary>
    /// Holds ints only; Unity's PlayerPrefs also stores floats and strings.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string file;

        // Read once per launch (Host.Launch reloads), not on every access.
        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        internal static void Reload() => values = null;

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            var pairs = Values.Select(p => p.Key + "=" + p.Value).ToList();
            File.WriteAllLines(file, pairs);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e);
    }

    public static class Screen
    {
        public static int width = 600, height = 1000;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Host.touches.Count;
        public static Touch GetTouch(int index) => Host.touches[index];
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => Host.Live().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public float aspect => (float)Screen.width / Screen.height;

        // Screen pixels to world units through the orthographic view centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }
    }
}
