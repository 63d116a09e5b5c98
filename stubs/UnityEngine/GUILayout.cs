using System;

namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text) { throw new NotImplementedException(); }
        public static void Label(string text) { throw new NotImplementedException(); }
        public static void Space(float pixels) { throw new NotImplementedException(); }
    }
}
