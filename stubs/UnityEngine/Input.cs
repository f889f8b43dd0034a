// Stand-in for the engine's Input (touches, keys, tilt) and PlayerPrefs. The player sets the input
// between frames; PlayerPrefs lives in a plain key=value file whose path PLAYERPREFS_FILE sets
// (default: game.prefs in the current folder), so progress lasts between starts.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape, C, T }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Set by the player: the screen points held now, the keys held now and the tilt.
        public static readonly List<Vector2> held = new List<Vector2>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static Vector3 acceleration;

        static Touch[] _touches = new Touch[0];
        static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        static int touchesBefore;

        internal static void BeginFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keysNow);
            keysNow.Clear();
            keysNow.UnionWith(keysHeld);
            List<Touch> list = new List<Touch>();
            for (int i = 0; i < held.Count; i++)
            {
                Touch t = new Touch();
                t.position = held[i];
                // Touches are matched by list index and are only ever Began or Stationary. A
                // lifted finger simply vanishes instead of reporting Ended as in Unity.
                t.phase = i < touchesBefore ? TouchPhase.Stationary : TouchPhase.Began;
                list.Add(t);
            }
            touchesBefore = held.Count;
            _touches = list.ToArray();
        }

        public static Touch[] touches { get { return _touches; } }
        public static bool GetKey(KeyCode k) { return keysNow.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return keysBefore.Contains(k) && !keysNow.Contains(k); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string path;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (string.IsNullOrEmpty(path)) path = "game.prefs";
                values = new Dictionary<string, string>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                    }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            // Newlines become spaces to keep one entry per line. The whole file is rewritten on
            // every set, while Unity writes on Save or quit.
            Values[key] = value.Replace("\n", " ");
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in values) lines.Add(p.Key + "=" + p.Value);
            File.WriteAllLines(path, lines);
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(GetString(key, null), out v) ? v : defaultValue; }
        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
    }
}
