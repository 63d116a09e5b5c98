using System;

namespace AdvancedInspector
{
    public class DescriptorAttribute : System.Attribute
    {
        public DescriptorAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
