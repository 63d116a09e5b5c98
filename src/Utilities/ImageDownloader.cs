using System;
using UnityEngine.UI;

namespace Utilities
{
    public static class ImageDownloader
    {
        public static void DownloadImage(Image target, string url, bool cache) { throw new NotImplementedException(); }
    }
}
