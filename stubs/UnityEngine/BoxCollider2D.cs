using System;

namespace UnityEngine
{
    public sealed class BoxCollider2D : UnityEngine.Collider2D
    {
        public Vector2 size { get { throw new NotImplementedException(); } set { } }
    }
}
