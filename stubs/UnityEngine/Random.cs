using System;

namespace UnityEngine
{
    public static class Random
    {
        public static float value { get { throw new NotImplementedException(); } }
        public static float Range(float min, float max) { throw new NotImplementedException(); }
        public static int Range(int min, int max) { throw new NotImplementedException(); }
    }
}
