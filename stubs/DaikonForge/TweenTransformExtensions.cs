// Stand-in for DaikonForge Tween's Transform extensions: tweens that move a transform's position or scale.
using UnityEngine;

namespace DaikonForge.Tween
{
    public static class TweenTransformExtensions
    {
        /// <summary>
        /// Moves the world position; starts and ends where the transform is until set otherwise.
        /// </summary>
        public static Tween<Vector3> TweenPosition(this Transform transform)
        {
            return Tween<Vector3>.Obtain()
                .SetStartValue(transform.position)
                .SetEndValue(transform.position)
                .OnExecute(currentValue => transform.position = currentValue);
        }

        /// <summary>
        /// Scales locally; starts and ends at the current scale until set otherwise.
        /// </summary>
        public static Tween<Vector3> TweenScale(this Transform transform)
        {
            return Tween<Vector3>.Obtain()
                .SetStartValue(transform.localScale)
                .SetEndValue(transform.localScale)
                .OnExecute(currentValue => transform.localScale = currentValue);
        }
    }
}
