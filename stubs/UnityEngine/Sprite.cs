using System;

namespace UnityEngine
{
    public sealed class Sprite : UnityEngine.Object
    {
        public Bounds bounds { get { throw new NotImplementedException(); } }
        public Vector2 pivot { get { throw new NotImplementedException(); } }
        public float pixelsPerUnit { get { throw new NotImplementedException(); } }
        public Rect rect { get { throw new NotImplementedException(); } }
        public Texture2D texture { get { throw new NotImplementedException(); } }
        public Rect textureRect { get { throw new NotImplementedException(); } }
    }
}
