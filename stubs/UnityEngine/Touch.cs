using System;

namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase { get { throw new NotImplementedException(); } }
        public Vector2 position { get { throw new NotImplementedException(); } }
    }
}
