using System;

namespace UnityEngine
{
    public struct Color
    {
        public Color(float r, float g, float b, float a) { throw new NotImplementedException(); }
        public float a;
        public float b;
        public float g;
        public float r;
        public static Color white { get { throw new NotImplementedException(); } }
    }
}
