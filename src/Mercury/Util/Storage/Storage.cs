using System;

namespace Mercury.Util.Storage
{
    public static class Storage
    {
        public static IStorageService StorageService { get { throw new NotImplementedException(); } }
        public static string BuildPath(string basePath, string fileName) { throw new NotImplementedException(); }
        public static T Deserialize<T>(string key, T defaultValue) { throw new NotImplementedException(); }
        public static void Serialize<T>(string key, T value) { throw new NotImplementedException(); }
        public static void Write(byte[] bytes, string fileName) { throw new NotImplementedException(); }
    }
}
