using System;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { throw new NotImplementedException(); }
        public static T[] LoadAll<T>(string path) where T : Object { throw new NotImplementedException(); }
    }
}
