using UnityEngine;

namespace Mercury.Helper
{
    public static class SpriteHelper
    {
        /// <summary>
        /// The sprite's pivot as a fraction of its rect (0,0 bottom left, 1,1 top right), the form a
        /// RectTransform pivot takes.
        /// </summary>
        public static Vector2 GetNormalizedPivot(Sprite sprite)
        {
            Rect rect = sprite.rect;
            return new Vector2(sprite.pivot.x / rect.width, sprite.pivot.y / rect.height);
        }
    }
}
