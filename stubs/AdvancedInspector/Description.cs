// Stand-in for the Advanced Inspector asset's Description: the label a descriptor method gives an item; plain data.
namespace AdvancedInspector
{
    public class Description
    {
        public Description(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
