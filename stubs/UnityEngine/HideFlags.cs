namespace UnityEngine
{
    public enum HideFlags
    {
        DontSave,
        HideInHierarchy,
    }
}
