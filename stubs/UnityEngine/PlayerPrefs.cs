using System;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static void DeleteAll() { throw new NotImplementedException(); }
        public static float GetFloat(string key, float defaultValue) { throw new NotImplementedException(); }
        public static int GetInt(string key, int defaultValue) { throw new NotImplementedException(); }
        public static string GetString(string key) { throw new NotImplementedException(); }
        public static string GetString(string key, string defaultValue) { throw new NotImplementedException(); }
        public static void SetFloat(string key, float value) { throw new NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new NotImplementedException(); }
        public static void SetString(string key, string value) { throw new NotImplementedException(); }
    }
}
