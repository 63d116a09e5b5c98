// Stand-in for the Unity engine's AssetBundle: a zip archive of assets by name (text and data entries become TextAssets, images blank sprites).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// An asset is named by its entry's file name without extension. As in Unity, a bundle file
    /// cannot be loaded twice before it is unloaded.
    /// </summary>
    public sealed class AssetBundle : UnityEngine.Object
    {
        private static readonly List<string> s_loadedFiles = new List<string>();
        private readonly string m_file;
        private readonly List<Object> m_assets = new List<Object>();

        private AssetBundle(string file)
        {
            m_file = file;
            name = Path.GetFileName(file);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            string file = Path.GetFullPath(path);
            if (!File.Exists(file))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (s_loadedFiles.Contains(file))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle = new AssetBundle(file);
            using (ZipArchive archive = ZipFile.OpenRead(file))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.Name.Length == 0)
                    {
                        continue;
                    }
                    string assetName = Path.GetFileNameWithoutExtension(entry.Name);
                    string extension = Path.GetExtension(entry.Name).ToLowerInvariant();
                    if (extension == ".png" || extension == ".jpg" || extension == ".jpeg")
                    {
                        bundle.m_assets.Add(new Sprite(assetName));
                        continue;
                    }
                    using (Stream stream = entry.Open())
                    using (MemoryStream bytes = new MemoryStream())
                    {
                        stream.CopyTo(bytes);
                        bundle.m_assets.Add(new TextAsset(assetName, bytes.ToArray()));
                    }
                }
            }
            s_loadedFiles.Add(file);
            return bundle;
        }

        public Object[] LoadAllAssets(Type type)
        {
            return m_assets.FindAll(delegate(Object asset) { return type.IsInstanceOfType(asset); }).ToArray();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            s_loadedFiles.Remove(m_file);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in m_assets)
                {
                    asset.m_destroyed = true;
                }
            }
            m_destroyed = true;
        }

        internal static void Reset()
        {
            s_loadedFiles.Clear();
        }
    }
}
