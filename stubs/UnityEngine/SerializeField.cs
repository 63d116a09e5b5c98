using System;

namespace UnityEngine
{
    public sealed class SerializeField : System.Attribute
    {
        public SerializeField() { throw new NotImplementedException(); }
    }
}
