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

        /// <summary>
        /// Pulls back below the start before moving to the end.
        /// </summary>
        public static float EaseInBack(float t)
        {
            return t * t * ((c_backOvershoot + 1f) * t - c_backOvershoot);
        }

        /// <summary>
        /// Overshoots the end and settles back on it.
        /// </summary>
        public static float EaseOutBack(float t)
        {
            t -= 1f;
            return t * t * ((c_backOvershoot + 1f) * t + c_backOvershoot) + 1f;
        }

        /// <summary>
        /// Kicks toward the end value and swings back to the start in fading oscillations: 0 at
        /// both ends.
        /// </summary>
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
