using System;
using UnityEngine;

namespace DaikonForge.Tween
{
    public static class TweenTransformExtensions
    {
        public static Tween<Vector3> TweenPosition(this Transform transform) { throw new NotImplementedException(); }
        public static Tween<Vector3> TweenScale(this Transform transform) { throw new NotImplementedException(); }
    }
}
