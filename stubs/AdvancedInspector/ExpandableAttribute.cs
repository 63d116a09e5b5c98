using System;

namespace AdvancedInspector
{
    public class ExpandableAttribute : System.Attribute
    {
        public ExpandableAttribute() { throw new NotImplementedException(); }
        public bool Expanded { get { throw new NotImplementedException(); } set { } }
    }
}
