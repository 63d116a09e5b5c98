using System;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        public static Vector4 operator *(Matrix4x4 lhs, Vector4 vector) { throw new NotImplementedException(); }
    }
}
