using System;

namespace DaikonForge.Tween
{
    public static class TweenEasingFunctions
    {
        public static float EaseInBack(float t) { throw new NotImplementedException(); }
        public static float EaseOutBack(float t) { throw new NotImplementedException(); }
        public static float Punch(float t) { throw new NotImplementedException(); }
    }
}
