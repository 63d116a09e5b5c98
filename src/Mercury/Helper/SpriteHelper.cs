using UnityEngine;

namespace Mercury.Helper
{
    public static class SpriteHelper
    {
        /// <summary>
        /// As a fraction of the rect, the form a RectTransform pivot takes.
        /// </summary>
        public static Vector2 GetNormalizedPivot(Sprite sprite)
        {
            Rect rect = sprite.rect;
            return new Vector2(sprite.pivot.x / rect.width, sprite.pivot.y / rect.height);
        }
    }
}
