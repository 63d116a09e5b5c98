// Stand-in for the Unity engine's RectTransformUtility: screen points to and from UI rectangles through
// the Camera mapping; a null camera means an overlay canvas, whose world units are screen pixels.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            return cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            // With a camera, this stub casts along world forward from cam.ScreenToWorldPoint.
            // Unity follows cam.ScreenPointToRay, so results differ for a perspective or rotated
            // camera. Without a camera, both cast forward from z -100.
            Vector3 origin = cam == null ? new Vector3(screenPoint.x, screenPoint.y, -100f) : cam.ScreenToWorldPoint(screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float facing = Vector3.Dot(normal, Vector3.forward);
            if (Mathf.Approximately(facing, 0f))
            {
                return false;
            }
            float distance = Vector3.Dot(normal, rect.position - origin) / facing;
            if (distance < 0f)
            {
                return false;
            }
            worldPoint = origin + Vector3.forward * distance;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 worldPoint;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
            {
                return false;
            }
            localPoint = rect.localToWorldMatrix.inverse.MultiplyPoint(worldPoint);
            return true;
        }
    }
}
