using System;

namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { throw new NotImplementedException(); }
    }
}
