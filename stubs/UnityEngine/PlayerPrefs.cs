// Stand-in for the Unity engine's PlayerPrefs: int, float and string values kept in a file in persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Every change is written to PlayerPrefs.json at once; the values are read again when
    /// persistentDataPath changes. A key holds one type: asking for it as another gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string c_fileName = "PlayerPrefs.json";
        private static Dictionary<string, string[]> s_values;
        private static string s_loadedFrom;

        public static int GetInt(string key, int defaultValue)
        {
            string value = Get(key, "int");
            return value == null ? defaultValue : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string value = Get(key, "float");
            return value == null ? defaultValue : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "string", value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(Path.Combine(Application.persistentDataPath, c_fileName), JsonSerializer.Serialize(Values));
        }

        internal static void Reset()
        {
            s_values = null;
            s_loadedFrom = null;
        }

        private static Dictionary<string, string[]> Values
        {
            get
            {
                string folder = Application.persistentDataPath;
                if (s_values == null || s_loadedFrom != folder)
                {
                    string file = Path.Combine(folder, c_fileName);
                    s_values = File.Exists(file)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file))
                        : new Dictionary<string, string[]>();
                    s_loadedFrom = folder;
                }
                return s_values;
            }
        }

        private static string Get(string key, string type)
        {
            string[] entry;
            return Values.TryGetValue(key, out entry) && entry[0] == type ? entry[1] : null;
        }

        private static void Set(string key, string type, string value)
        {
            Values[key] = new string[] { type, value };
            // Each set writes the whole file at once in this stub, while Unity keeps changes in
            // memory and writes them to disk on Save or when the application quits.
            Save();
        }
    }
}
