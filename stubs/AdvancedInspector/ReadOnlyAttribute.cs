// Stand-in for the Advanced Inspector asset's ReadOnlyAttribute: makes a member read-only in the editor while the named method says so; plain data.
namespace AdvancedInspector
{
    public class ReadOnlyAttribute : System.Attribute
    {
        public ReadOnlyAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; private set; }
    }
}
