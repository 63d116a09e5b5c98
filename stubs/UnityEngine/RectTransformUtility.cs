using System;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint) { throw new NotImplementedException(); }
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint) { throw new NotImplementedException(); }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { throw new NotImplementedException(); }
    }
}
