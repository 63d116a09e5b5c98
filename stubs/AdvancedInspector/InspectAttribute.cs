using System;

namespace AdvancedInspector
{
    public class InspectAttribute : System.Attribute
    {
        public InspectAttribute() { throw new NotImplementedException(); }
        public InspectAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
