using System;

namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { throw new NotImplementedException(); }
    }
}
