using System;

namespace UnityEngine
{
    public class AssetBundle : UnityEngine.Object
    {
        public static AssetBundle LoadFromFile(string path) { throw new NotImplementedException(); }
        public Object[] LoadAllAssets(Type type) { throw new NotImplementedException(); }
    }
}
