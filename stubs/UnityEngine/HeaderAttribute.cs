// Stand-in for the Unity engine's HeaderAttribute: an inspector heading, kept as written.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
