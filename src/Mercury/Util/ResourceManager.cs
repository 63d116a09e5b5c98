using System;
using UnityEngine;

namespace Mercury.Util
{
    public static class ResourceManager
    {
        public static T Load<T>(string path) where T : UnityEngine.Object { throw new NotImplementedException(); }
        public static void LoadAssetsFromBundle(string path, params Type[] types) { throw new NotImplementedException(); }
        public static Sprite LoadSpriteSlice(string atlas, string sprite) { throw new NotImplementedException(); }
    }
}
