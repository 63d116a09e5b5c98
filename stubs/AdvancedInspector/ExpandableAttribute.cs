// Stand-in for the Advanced Inspector asset's ExpandableAttribute: whether a field is drawn expanded in the editor; plain data.
namespace AdvancedInspector
{
    public class ExpandableAttribute : System.Attribute
    {
        public bool Expanded { get; set; }
    }
}
