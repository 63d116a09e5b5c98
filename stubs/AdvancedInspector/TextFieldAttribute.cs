// Stand-in for the Advanced Inspector asset's TextFieldAttribute: how a string field is edited in the editor; plain data.
namespace AdvancedInspector
{
    public class TextFieldAttribute : System.Attribute
    {
        public TextFieldAttribute(TextFieldType type)
        {
            Type = type;
        }

        public TextFieldType Type { get; private set; }
    }
}
