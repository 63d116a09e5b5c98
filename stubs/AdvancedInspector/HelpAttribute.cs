using System;

namespace AdvancedInspector
{
    public class HelpAttribute : System.Attribute
    {
        public HelpAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
