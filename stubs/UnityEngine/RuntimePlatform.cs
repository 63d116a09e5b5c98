namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer,
    }
}
