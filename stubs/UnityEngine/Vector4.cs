using System;

namespace UnityEngine
{
    public struct Vector4
    {
        public static implicit operator Vector2(Vector4 v) { throw new NotImplementedException(); }
        public static implicit operator Vector4(Vector3 v) { throw new NotImplementedException(); }
    }
}
