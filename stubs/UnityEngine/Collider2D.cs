using System;

namespace UnityEngine
{
    public class Collider2D : UnityEngine.Behaviour
    {
        public Vector2 offset { get { throw new NotImplementedException(); } set { } }
    }
}
