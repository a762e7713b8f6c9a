// Stand-in for Unity's UnityEngine.PlayerPrefs (UnityEngine.CoreModule): kept in
// PlayerPrefs.json in Application.persistentDataPath, written on each change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// Keeps ints and strings in a dictionary loaded from PlayerPrefs.json under
    /// Application.persistentDataPath and rewrites that file on every set or DeleteAll, where Unity
    /// writes to disk on Save or on quit.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path) return values;
                loadedFrom = path;
                values = File.Exists(path)
                    ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
                    : new Dictionary<string, object>();
                return values;
            }
        }

        static void Write() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));

        public static void SetInt(string key, int value)
        {
            Values[key] = (long)value;
            Write();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is long l ? (int)l : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        public static void Save() => Write();
    }
}
