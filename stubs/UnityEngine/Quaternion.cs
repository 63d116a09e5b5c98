using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion Euler(Vector3 euler) { throw new NotImplementedException(); }
    }
}
