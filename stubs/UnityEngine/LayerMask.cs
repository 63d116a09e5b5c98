using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public static int NameToLayer(string layerName) { throw new NotImplementedException(); }
    }
}
