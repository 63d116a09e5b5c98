// Stand-in for DaikonForge Tween's Transform extensions: tweens that move a transform's position or scale.
using UnityEngine;

namespace DaikonForge.Tween
{
    public static class TweenTransformExtensions
    {
        public static Tween<Vector3> TweenPosition(this Transform transform)
        {
            return Tween<Vector3>.Obtain()
                .SetStartValue(transform.position)
                .SetEndValue(transform.position)
                .OnExecute(currentValue => transform.position = currentValue);
        }

        public static Tween<Vector3> TweenScale(this Transform transform)
        {
            return Tween<Vector3>.Obtain()
                .SetStartValue(transform.localScale)
                .SetEndValue(transform.localScale)
                .OnExecute(currentValue => transform.localScale = currentValue);
        }
    }
}
