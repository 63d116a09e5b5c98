// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs: typed preferences kept in their own file, ObscuredPrefs.json in Application.persistentDataPath (not encrypted).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private const string FILE_NAME = "ObscuredPrefs.json";

        private static Dictionary<string, string> s_values;
        private static string s_folder;

        /// <summary>
        /// Clears only the keys kept in this stub's file, whereas the toolkit's DeleteAll also
        /// removes everything saved with plain PlayerPrefs.
        /// </summary>
        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        public static bool GetBool(string key)
        {
            return GetBool(key, false);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value == "1" : defaultValue;
        }

        public static double GetDouble(string key, double defaultValue)
        {
            string value;
            double result;
            if (Values.TryGetValue(key, out value) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static int GetInt(string key)
        {
            string value;
            int result;
            if (Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }

        public static void SetBool(string key, bool value)
        {
            Set(key, value ? "1" : "0");
        }

        public static void SetDouble(string key, double value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                var folder = Application.persistentDataPath;
                if (s_values == null || s_folder != folder)
                {
                    s_folder = folder;
                    var path = Path.Combine(folder, FILE_NAME);
                    s_values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return s_values;
            }
        }

        /// <summary>
        /// Each Set rewrites the whole file at once, whereas PlayerPrefs, which the toolkit stores
        /// into, keeps changes in memory until PlayerPrefs.Save or quit.
        /// </summary>
        private static void Set(string key, string value)
        {
            Values[key] = value;
            Write();
        }

        private static void Write()
        {
            Directory.CreateDirectory(s_folder);
            File.WriteAllText(Path.Combine(s_folder, FILE_NAME), JsonSerializer.Serialize(s_values));
        }
    }
}
