using System;

namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get { throw new NotImplementedException(); } }
        public static ScreenOrientation orientation { get { throw new NotImplementedException(); } set { } }
        public static int width { get { throw new NotImplementedException(); } }
    }
}
