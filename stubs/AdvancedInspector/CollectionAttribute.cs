using System;

namespace AdvancedInspector
{
    public class CollectionAttribute : System.Attribute
    {
        public CollectionAttribute() { throw new NotImplementedException(); }
    }
}
