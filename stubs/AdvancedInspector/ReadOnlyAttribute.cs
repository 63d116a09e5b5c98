using System;

namespace AdvancedInspector
{
    public class ReadOnlyAttribute : System.Attribute
    {
        public ReadOnlyAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
