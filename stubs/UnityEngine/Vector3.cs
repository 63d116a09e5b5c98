using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public Vector3() { throw new NotImplementedException(); }
        public Vector3(float x, float y, float z) { throw new NotImplementedException(); }
        public float x;
        public float y;
        public float z;
        public static Vector3 one { get { throw new NotImplementedException(); } }
        public static Vector3 zero { get { throw new NotImplementedException(); } }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { throw new NotImplementedException(); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { throw new NotImplementedException(); }
        public static bool operator !=(Vector3 a, Vector3 b) { throw new NotImplementedException(); }
        public static bool operator ==(Vector3 a, Vector3 b) { throw new NotImplementedException(); }
        public static Vector3 operator *(Vector3 a, float d) { throw new NotImplementedException(); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { throw new NotImplementedException(); }
    }
}
