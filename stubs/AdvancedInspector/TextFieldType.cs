// Stand-in for the Advanced Inspector asset's TextFieldType: the kinds of text field.
namespace AdvancedInspector
{
    public enum TextFieldType
    {
        Area,
    }
}
