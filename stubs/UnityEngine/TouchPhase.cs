namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
    }
}
