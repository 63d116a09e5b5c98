using System;

namespace UnityEngine
{
    public sealed class WWW
    {
        public WWW(string url) { throw new NotImplementedException(); }
        public byte[] bytes { get { throw new NotImplementedException(); } }
        public string error { get { throw new NotImplementedException(); } }
        public bool isDone { get { throw new NotImplementedException(); } }
        public float progress { get { throw new NotImplementedException(); } }
    }
}
