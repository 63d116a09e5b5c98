// Stand-in helper of the DaikonForge Tween stand-in: the unclamped interpolation of each value type a tween can move.
using System;
using UnityEngine;

namespace DaikonForge.Tween
{
    internal static class TweenInterpolation
    {
        internal static Func<T, T, float, T> Get<T>()
        {
            object lerp = null;
            if (typeof(T) == typeof(float))
            {
                lerp = new Func<float, float, float, float>(Mathf.LerpUnclamped);
            }
            else if (typeof(T) == typeof(Vector2))
            {
                lerp = new Func<Vector2, Vector2, float, Vector2>(Vector2.LerpUnclamped);
            }
            else if (typeof(T) == typeof(Vector3))
            {
                lerp = new Func<Vector3, Vector3, float, Vector3>(Vector3.LerpUnclamped);
            }
            else if (typeof(T) == typeof(Color))
            {
                lerp = new Func<Color, Color, float, Color>(Color.LerpUnclamped);
            }
            // Other types throw here; the library also tweens Quaternion and other types.
            if (lerp == null)
            {
                throw new NotSupportedException("No tween interpolation for " + typeof(T).Name);
            }
            return (Func<T, T, float, T>)lerp;
        }
    }
}
