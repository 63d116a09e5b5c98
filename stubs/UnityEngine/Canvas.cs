using System;

namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        public float referencePixelsPerUnit { get { throw new NotImplementedException(); } set { } }
        public static void ForceUpdateCanvases() { throw new NotImplementedException(); }
    }
}
