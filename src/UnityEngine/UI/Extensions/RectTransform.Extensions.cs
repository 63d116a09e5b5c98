using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public static class RectTransformExtension
    {
        /// <summary>
        /// Returns an anchoredPosition in to's space matching from's screen point.
        /// </summary>
        public static Vector2 switchToRectTransform(this RectTransform from, RectTransform to)
        {
            Vector2 localPoint;
            //get the 'octants position' in screen space
            Vector2 fromPivotDerivedOffset = new Vector2(from.rect.width * from.pivot.x + from.rect.xMin, from.rect.height * from.pivot.y + from.rect.yMin);
            // The null camera makes both conversions treat the canvas as screen space overlay.
            Vector2 screenP = RectTransformUtility.WorldToScreenPoint(null, from.position);
            screenP += fromPivotDerivedOffset;
            //convert to new parents position
            RectTransformUtility.ScreenPointToLocalPointInRectangle(to, screenP, null, out localPoint);

            //deal with in new parents different pivot (the octant)
            Vector2 pivotDerivedOffset = new Vector2(to.rect.width * to.pivot.x + to.rect.xMin, to.rect.height * to.pivot.y + to.rect.yMin);

            return to.anchoredPosition + localPoint - pivotDerivedOffset;
        }
    }
}
