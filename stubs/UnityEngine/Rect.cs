using System;

namespace UnityEngine
{
    public struct Rect
    {
        public Vector2 center { get { throw new NotImplementedException(); } }
        public float height { get { throw new NotImplementedException(); } }
        public Vector2 max { get { throw new NotImplementedException(); } }
        public float width { get { throw new NotImplementedException(); } }
        public float xMin { get { throw new NotImplementedException(); } }
        public float yMin { get { throw new NotImplementedException(); } }
    }
}
