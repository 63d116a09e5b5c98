// Stand-in for the Advanced Inspector asset's GenericEventHandler: a plain notification.
namespace AdvancedInspector
{
    public delegate void GenericEventHandler();
}
