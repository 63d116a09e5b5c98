using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string bundleIdentifier { get { throw new NotImplementedException(); } }
        public static string loadedLevelName { get { throw new NotImplementedException(); } }
        public static string persistentDataPath { get { throw new NotImplementedException(); } }
        public static RuntimePlatform platform { get { throw new NotImplementedException(); } }
        public static SystemLanguage systemLanguage { get { throw new NotImplementedException(); } }
        public static void OpenURL(string url) { throw new NotImplementedException(); }
        public static void Quit() { throw new NotImplementedException(); }
    }
}
