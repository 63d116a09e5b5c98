using System;

namespace AdvancedInspector
{
    public class TextFieldAttribute : System.Attribute
    {
        public TextFieldAttribute(TextFieldType type) { throw new NotImplementedException(); }
    }
}
