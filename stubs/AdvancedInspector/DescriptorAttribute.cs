// Stand-in for the Advanced Inspector asset's DescriptorAttribute: names the method that describes a field in the editor; plain data.
namespace AdvancedInspector
{
    public class DescriptorAttribute : System.Attribute
    {
        public DescriptorAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; private set; }
    }
}
