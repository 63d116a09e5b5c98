// Stand-in for the Advanced Inspector asset's InspectAttribute: shows a member in the editor, or only while the named method says so; plain data.
namespace AdvancedInspector
{
    public class InspectAttribute : System.Attribute
    {
        public InspectAttribute()
        {
        }

        public InspectAttribute(string methodName)
        {
            MethodName = methodName;
        }

        public string MethodName { get; private set; }
    }
}
