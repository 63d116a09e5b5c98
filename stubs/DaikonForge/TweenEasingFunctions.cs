// Stand-in for DaikonForge Tween's TweenEasingFunctions: easing curves over progress 0..1.
using System;

namespace DaikonForge.Tween
{
    public static class TweenEasingFunctions
    {
        private const float c_backOvershoot = 1.70158f;

        internal static float Linear(float t)
        {
            return t;
        }

        public static float EaseInBack(float t)
        {
            return t * t * ((c_backOvershoot + 1f) * t - c_backOvershoot);
        }

        public static float EaseOutBack(float t)
        {
            t -= 1f;
            return t * t * ((c_backOvershoot + 1f) * t + c_backOvershoot) + 1f;
        }

        public static float Punch(float t)
        {
            if (t <= 0f || t >= 1f)
            {
                return 0f;
            }
            const float period = 0.3f;
            return MathF.Pow(2f, -10f * t) * MathF.Sin(t * 2f * MathF.PI / period);
        }
    }
}
