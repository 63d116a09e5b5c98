// Stand-in for the Unity engine's HideFlags: editor-only flags, kept as set.
namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        DontSave = 52,
    }
}
