using System;

namespace UnityEngine
{
    public sealed class RequireComponent : System.Attribute
    {
        public RequireComponent(Type requiredComponent) { throw new NotImplementedException(); }
    }
}
