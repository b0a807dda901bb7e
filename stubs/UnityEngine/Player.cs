// Stand-in for the Unity player's services: Time (a fixed step per frame), Input (fed by the start),
// Screen, Application, Debug (to stdout), PlayerPrefs (a file under persistentDataPath) and
// Resources (text files in Resources/ beside the build output, blank placeholder sound clips).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is fixed at one thirtieth of a second, so after 30 Advance calls time is about 1;
        /// Unity measures the real length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }
        internal static void Reset() { time = 0; frameCount = 0; }
        internal static void Advance() { time += deltaTime; frameCount++; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static Touch _touch;
        static int _touchCount;
        static readonly Dictionary<KeyCode, int> _down = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> _up = new Dictionary<KeyCode, int>();

        public static int touchCount { get { return _touchCount; } }
        /// <summary>
        /// The index is ignored, so every index gives the one touch set by SetTouch; in Unity each
        /// index names a different touch.
        /// </summary>
        public static Touch GetTouch(int index) { return _touch; }
        public static bool GetKeyDown(KeyCode key) { int f; return _down.TryGetValue(key, out f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { int f; return _up.TryGetValue(key, out f) && f == Time.frameCount; }

        // the start's input: a finger at this screen point
        public static void SetTouch(Vector2 position)
        {
            _touch.position = position;
            _touchCount = 1;
        }
        // the start's input: the key goes down in the next frame and up in the one after
        public static void PressKey(KeyCode key)
        {
            _down[key] = Time.frameCount;
            _up[key] = Time.frameCount + 1;
        }
        internal static void Reset() { _touchCount = 0; _down.Clear(); _up.Clear(); }
        internal static void Advance() { }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed sizes in plain fields, unlike Unity, where width and height are
        /// read-only properties that give the real screen size.
        /// </summary>
        public static int width = 640;
        public static int height = 960;
    }

    public static class Application
    {
        static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");

        // set by the start (or a test) to the folder where the game keeps its files
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
            set { _persistentDataPath = value; PlayerPrefs.Load(); }
        }
        /// <summary>
        /// Unity's dataPath is the folder of the game's own data, not persistentDataPath as it is
        /// here.
        /// </summary>
        public static string dataPath { get { return persistentDataPath; } }
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            Debug.Log("OpenURL: " + url);
        }
        /// <summary>
        /// Only a flag is set here; Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() { QuitRequested = true; }
    }

    public static class Debug
    {
        public static TextWriter Output = Console.Out;
        public static void Log(object message) { Output.WriteLine(message); }
        public static void LogError(object message) { Output.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { Output.WriteLine("Exception: " + e); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        static bool _dirty, _loaded;

        static Dictionary<string, object> Values { get { if (!_loaded) Load(); return _values; } }

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; _dirty = true; }
        public static void SetString(string key, string value) { Values[key] = value; _dirty = true; }

        // one line a key: type, key and value, escaped
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : "s";
                sb.Append(type).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(kv.Value.ToString())).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
            _dirty = false;
        }
        internal static void Flush() { if (_dirty) Save(); }
        internal static void Load()
        {
            _loaded = true;
            _values.Clear();
            _dirty = false;
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
                if (p[0] == "i") _values[key] = int.Parse(value);
                else _values[key] = value;
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        // a text file of Resources/ by its name, with or without its extension
        public static Object Load(string path)
        {
            string file = Path.Combine(Folder, path);
            if (!File.Exists(file))
            {
                string dir = Path.GetDirectoryName(file);
                string[] match = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*") : new string[0];
                if (match.Length == 0) return null;
                file = match[0];
            }
            return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
        }
        public static T Load<T>(string path) where T : Object
        {
            // no sound file ships: a clip is a blank placeholder of that name
            if (typeof(T) == typeof(AudioClip)) return (T)(Object)new AudioClip { name = Path.GetFileName(path) };
            return Load(path) as T;
        }
    }
}
