namespace AdvancedInspector
{
    public enum TextFieldType
    {
        Area,
    }
}
