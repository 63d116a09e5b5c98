/*
 * Looks up assets by name, first in a cache filled from asset bundles and then in Resources.
 * LoadAssetsFromBundle loads every asset of the requested types from a bundle file into a per-name
 * list. That list is held by a hidden component kept across scene loads. The cache is created on
 * the first bundle load; before that, every lookup falls straight through to Resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Mercury.Util
{
    /// <summary>
    /// Assets of the loaded bundles come before those of Resources.
    /// </summary>
    public static class ResourceManager
    {
        private class BundleAssets : HiddenSingleton<BundleAssets>
        {
            public Dictionary<string, List<UnityEngine.Object>> byName = new Dictionary<string, List<UnityEngine.Object>>();

            private void Awake()
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        private static BundleAssets s_bundleAssets;

        public static T Load<T>(string path) where T : UnityEngine.Object
        {
            T asset = FindInBundles<T>(path);
            // The bundle cache is keyed by asset name only, while Resources is searched by path. A
            // path that contains folders therefore finds a bundle asset only if some asset's name
            // equals the whole path.
            return asset != null ? asset : Resources.Load<T>(path);
        }

        /// <summary>
        /// Slices of an atlas are the sprites loaded with it, found by name.
        /// </summary>
        public static Sprite LoadSpriteSlice(string atlas, string sprite)
        {
            Sprite slice = FindInBundles<Sprite>(sprite);
            if (slice != null)
            {
                return slice;
            }

            // If the atlas has no sprite with this name, the method tries a sprite loaded on its
            // own under that name.
            foreach (Sprite candidate in Resources.LoadAll<Sprite>(atlas))
            {
                if (candidate.name == sprite)
                {
                    return candidate;
                }
            }
            return Resources.Load<Sprite>(sprite);
        }

        /// <summary>
        /// Replaces an earlier asset of the same name and type; a missing file loads nothing.
        /// </summary>
        public static void LoadAssetsFromBundle(string path, params Type[] types)
        {
            if (!File.Exists(path))
            {
                return;
            }

            if (s_bundleAssets == null)
            {
                s_bundleAssets = BundleAssets.Instance;
            }

            AssetBundle bundle = AssetBundle.LoadFromFile(path);
            foreach (Type type in types)
            {
                foreach (UnityEngine.Object asset in bundle.LoadAllAssets(type))
                {
                    List<UnityEngine.Object> assets;
                    if (!s_bundleAssets.byName.TryGetValue(asset.name, out assets))
                    {
                        assets = new List<UnityEngine.Object>();
                        s_bundleAssets.byName.Add(asset.name, assets);
                    }
                    // Only an asset of the same concrete type is replaced, so a Texture2D and a
                    // Sprite that share a name both stay in the list.
                    assets.RemoveAll(old => old.GetType() == asset.GetType());
                    assets.Add(asset);
                }
            }
        }

        private static T FindInBundles<T>(string name) where T : UnityEngine.Object
        {
            List<UnityEngine.Object> assets;
            if (s_bundleAssets != null && s_bundleAssets.byName.TryGetValue(name, out assets))
            {
                foreach (UnityEngine.Object asset in assets)
                {
                    T found = asset as T;
                    GameObject prefab = asset as GameObject;
                    // A prefab can answer a request for a component type. Asking for a
                    // SpriteRenderer, for example, returns that component from a prefab with the
                    // matching name. If the prefab has no such component the result is null and
                    // the search moves on to the next asset.
                    if (found == null && prefab != null && typeof(Component).IsAssignableFrom(typeof(T)))
                    {
                        found = prefab.GetComponent<T>();
                    }
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
