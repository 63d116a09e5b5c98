// Stand-in for the Advanced Inspector asset's CollectionAttribute: an editor attribute marking a list drawn as a collection; plain data.
namespace AdvancedInspector
{
    public class CollectionAttribute : System.Attribute
    {
    }
}
