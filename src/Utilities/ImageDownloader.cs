/*
 * Loads an image from a URL into a UI Image. With caching on, a URL that was already loaded is
 * applied at once. Otherwise the bytes are fetched through UniRx, decoded into a texture and
 * wrapped in a centered sprite. Download errors are only logged as warnings.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Utilities
{
    /// <summary>
    /// A failed download leaves the image as it was, and so does an empty URL (no image); with
    /// cache, a URL is downloaded once.
    /// </summary>
    public static class ImageDownloader
    {
        private static readonly Dictionary<string, Sprite> s_cache = new Dictionary<string, Sprite>();

        public static void DownloadImage(Image target, string url, bool cache)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            Sprite sprite;
            if (cache && s_cache.TryGetValue(url, out sprite))
            {
                target.sprite = sprite;
                return;
            }

            ObservableWWW.GetAndGetBytes(url).Subscribe(bytes =>
            {
                // The 2×2 size is only a placeholder; LoadImage resizes the texture to match the
                // decoded image.
                var texture = new Texture2D(2, 2);
                if (texture.LoadImage(bytes))
                {
                    sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    if (cache)
                    {
                        s_cache[url] = sprite;
                    }
                    // The Image may be destroyed while the download runs, so it is checked before
                    // use; the sprite is still cached either way.
                    if (target != null)
                    {
                        target.sprite = sprite;
                    }
                }
            }, error => Debug.LogWarning("Image download failed: " + url + " (" + error.Message + ")"));
        }
    }
}
