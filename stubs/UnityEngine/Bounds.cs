using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size) { throw new NotImplementedException(); }
        public Vector3 size { get { throw new NotImplementedException(); } }
    }
}
