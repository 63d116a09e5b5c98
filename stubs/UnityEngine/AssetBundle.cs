// Stand-in for the Unity engine's AssetBundle: a zip archive of assets by name (text and data entries become TextAssets, images blank sprites).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class AssetBundle : UnityEngine.Object
    {
        private readonly List<Object> m_assets = new List<Object>();

        private AssetBundle(string file)
        {
            name = Path.GetFileName(file);
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = new AssetBundle(path);
            // The file is read as a zip archive here, not in Unity's own bundle format; a file of
            // another format makes ZipFile throw rather than log an error and give null.
            using (ZipArchive archive = ZipFile.OpenRead(path))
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
            return bundle;
        }

        public Object[] LoadAllAssets(Type type)
        {
            return m_assets.FindAll(delegate(Object asset) { return type.IsInstanceOfType(asset); }).ToArray();
        }
    }
}
