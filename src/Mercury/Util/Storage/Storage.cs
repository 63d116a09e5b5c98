/*
 * Saves values as JSON files named after a key, under the application's persistent data folder.
 * Writing goes through the file-based service, while reading opens the file directly.
 */
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Mercury.Util.Storage
{
    public static class Storage
    {
        private class FileStorageService : IStorageService
        {
            public void Write(string path, byte[] bytes)
            {
                // Creates every missing folder along the path, so a nested fileName such as
                // saves/slot1.json can be written.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllBytes(path, bytes);
            }
        }

        private static readonly IStorageService s_storageService = new FileStorageService();
        /// <summary>
        /// IncludeFields lets public fields serialize; without it, System.Text.Json reads and
        /// writes properties only.
        /// </summary>
        private static readonly JsonSerializerOptions s_jsonOptions = new JsonSerializerOptions { IncludeFields = true };

        public static IStorageService StorageService { get { return s_storageService; } }

        public static string BuildPath(params string[] paths)
        {
            return Path.Combine(paths);
        }

        public static void Write(byte[] bytes, string fileName)
        {
            StorageService.Write(BuildPath(Application.persistentDataPath, fileName), bytes);
        }

        public static void Serialize<T>(string key, T value)
        {
            Write(JsonSerializer.SerializeToUtf8Bytes(value, s_jsonOptions), key + ".json");
        }

        public static T Deserialize<T>(string key, T defaultValue)
        {
            string path = BuildPath(Application.persistentDataPath, key + ".json");
            if (!File.Exists(path))
            {
                return defaultValue;
            }
            // A missing file returns defaultValue. An existing file is always parsed, so one
            // holding the JSON null returns null for reference types rather than defaultValue.
            return JsonSerializer.Deserialize<T>(File.ReadAllBytes(path), s_jsonOptions);
        }
    }
}
