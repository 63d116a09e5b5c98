using System;

namespace UnityEngine
{
    public sealed class AudioClip : UnityEngine.Object
    {
        public float length { get { throw new NotImplementedException(); } }
    }
}
