// Stand-in for the Unity engine's Resources: assets the start registers, the data files copied from src/Resources, and blank sprites for the missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Load looks at the registered assets (or a registered prefab's component), then a data file
    /// Resources/path.* (a TextAsset), then for a Sprite a blank one; the same path gives the same object.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Stand-in extra: a GameObject registered becomes a prefab asset (out of the scene, no messages);
        /// register a prefab's root before adding its children and components.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            GameObject prefab = asset as GameObject;
            if (prefab != null)
            {
                PlayerLoop.MakeAsset(prefab);
            }
            s_registered[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (s_registered.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset))
            {
                return asset;
            }
            GameObject prefab = asset as GameObject;
            if (prefab != null && typeof(Component).IsAssignableFrom(systemTypeInstance) && prefab.GetComponent(systemTypeInstance) != null)
            {
                return prefab.GetComponent(systemTypeInstance);
            }
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = DataFile(path);
                if (file != null)
                {
                    return Cached("text:" + path, delegate { return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)); });
                }
            }
            if (systemTypeInstance == typeof(Sprite))
            {
                return Cached("sprite:" + path, delegate { return new Sprite(path.Substring(path.LastIndexOf('/') + 1)); });
            }
            return null;
        }

        /// <summary>
        /// The registered assets under the folder, then its files: as TextAssets, or as blank sprites.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> found = new List<T>();
            string folder = path.TrimEnd('/');
            foreach (KeyValuePair<string, Object> entry in s_registered)
            {
                if ((entry.Key == folder || entry.Key.StartsWith(folder + "/", StringComparison.Ordinal)) && entry.Value is T)
                {
                    found.Add((T)entry.Value);
                }
            }
            string directory = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
            if ((typeof(T).IsAssignableFrom(typeof(TextAsset)) || typeof(T) == typeof(Sprite)) && Directory.Exists(directory))
            {
                List<string> files = new List<string>(Directory.GetFiles(directory, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string file in files)
                {
                    string relative = Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "Resources"), file).Replace('\\', '/');
                    string assetPath = relative.Substring(0, relative.Length - Path.GetExtension(relative).Length);
                    if (!s_registered.ContainsKey(assetPath))
                    {
                        found.Add((T)Load(assetPath, typeof(T)));
                    }
                }
            }
            return found.ToArray();
        }

        internal static void Reset()
        {
            foreach (Object asset in s_registered.Values)
            {
                GameObject prefab = asset as GameObject;
                if (prefab != null)
                {
                    foreach (GameObject member in PlayerLoop.Hierarchy(prefab))
                    {
                        member.m_destroyed = true;
                    }
                }
                asset.m_destroyed = true;
            }
            s_registered.Clear();
            s_loaded.Clear();
        }

        private static string DataFile(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string directory = Path.GetDirectoryName(file);
            if (!Directory.Exists(directory))
            {
                return null;
            }
            string[] files = Directory.GetFiles(directory, Path.GetFileName(file) + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            return files.Length > 0 ? files[0] : null;
        }

        private static Object Cached(string key, Func<Object> create)
        {
            Object asset;
            if (!s_loaded.TryGetValue(key, out asset))
            {
                asset = create();
                s_loaded[key] = asset;
            }
            return asset;
        }
    }
}
