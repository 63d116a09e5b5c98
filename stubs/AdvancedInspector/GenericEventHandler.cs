namespace AdvancedInspector
{
    public delegate void GenericEventHandler();
}
