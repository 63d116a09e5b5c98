using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = default;  // TODO
        public static float Atan2(float y, float x) { throw new NotImplementedException(); }
        public static int CeilToInt(float f) { throw new NotImplementedException(); }
        public static float Clamp(float value, float min, float max) { throw new NotImplementedException(); }
        public static int Clamp(int value, int min, int max) { throw new NotImplementedException(); }
        public static float Clamp01(float value) { throw new NotImplementedException(); }
        public static float Floor(float f) { throw new NotImplementedException(); }
        public static int Min(int a, int b) { throw new NotImplementedException(); }
    }
}
