using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static void DeleteAll() { throw new NotImplementedException(); }
        public static bool GetBool(string key) { throw new NotImplementedException(); }
        public static bool GetBool(string key, bool defaultValue) { throw new NotImplementedException(); }
        public static double GetDouble(string key, double defaultValue) { throw new NotImplementedException(); }
        public static int GetInt(string key) { throw new NotImplementedException(); }
        public static void SetBool(string key, bool value) { throw new NotImplementedException(); }
        public static void SetDouble(string key, double value) { throw new NotImplementedException(); }
        public static void SetInt(string key, int value) { throw new NotImplementedException(); }
    }
}
