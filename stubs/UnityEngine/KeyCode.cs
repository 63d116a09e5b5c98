// Stand-in for the Unity engine's KeyCode: Escape is the phone's back key.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }
}
