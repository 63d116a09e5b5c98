// Stand-in for the Unity engine's Camera: an orthographic mapping between screen pixels and world
// units (the camera is never rotated here); main is the first live, enabled camera.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : UnityEngine.Behaviour
    {
        private static readonly List<Camera> s_cameras = new List<Camera>();

        private bool m_orthographic;
        private float m_orthographicSize = 5f;
        private Rect m_viewport = new Rect(0f, 0f, 1f, 1f);

        public Camera()
        {
            s_cameras.Add(this);
        }

        /// <summary>
        /// Any live, enabled camera counts here, the earliest created first; Unity's main only
        /// considers cameras tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                s_cameras.RemoveAll(camera => !camera);
                foreach (Camera camera in s_cameras)
                {
                    if (camera.isActiveAndEnabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public bool orthographic
        {
            get { return m_orthographic; }
            set { m_orthographic = value; }
        }

        public float orthographicSize
        {
            get { return m_orthographicSize; }
            set { m_orthographicSize = value; }
        }

        /// <summary>
        /// Kept as a fraction of the screen, so that it follows Screen.SetResolution.
        /// </summary>
        public Rect pixelRect
        {
            get { return new Rect(m_viewport.x * Screen.width, m_viewport.y * Screen.height, m_viewport.width * Screen.width, m_viewport.height * Screen.height); }
            set { m_viewport = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        }

        /// <summary>
        /// Orthographic maths even when orthographic is false, unlike Unity's perspective
        /// projection; with a rect 1000 pixels high and size 5, one pixel is 0.01 units.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            float unitsPerPixel = 2f * m_orthographicSize / pixels.height;
            Vector3 origin = transform.position;
            Vector2 center = pixels.center;
            return new Vector3(origin.x + (position.x - center.x) * unitsPerPixel, origin.y + (position.y - center.y) * unitsPerPixel, origin.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Rect pixels = pixelRect;
            float pixelsPerUnit = pixels.height / (2f * m_orthographicSize);
            Vector3 origin = transform.position;
            Vector2 center = pixels.center;
            return new Vector3(center.x + (position.x - origin.x) * pixelsPerUnit, center.y + (position.y - origin.y) * pixelsPerUnit, position.z - origin.z);
        }
    }
}
