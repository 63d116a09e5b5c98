// Stand-in for the Advanced Inspector asset's HelpAttribute: names the method that gives a member's help text in the editor; plain data.
namespace AdvancedInspector
{
    public class HelpAttribute : System.Attribute
    {
        public HelpAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; private set; }
    }
}
