// Stand-in for the Unity engine's AddComponentMenu: an editor menu entry, kept as written.
namespace UnityEngine
{
    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
