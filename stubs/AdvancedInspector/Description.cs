using System;

namespace AdvancedInspector
{
    public class Description
    {
        public Description(string name) { throw new NotImplementedException(); }
    }
}
