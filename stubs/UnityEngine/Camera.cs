using System;

namespace UnityEngine
{
    public sealed class Camera : UnityEngine.Behaviour
    {
        public static Camera main { get { throw new NotImplementedException(); } }
        public bool orthographic { get { throw new NotImplementedException(); } set { } }
        public float orthographicSize { get { throw new NotImplementedException(); } set { } }
        public Rect pixelRect { get { throw new NotImplementedException(); } set { } }
        public Vector3 ScreenToWorldPoint(Vector3 position) { throw new NotImplementedException(); }
    }
}
