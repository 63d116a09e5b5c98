// Stand-in for the Unity engine's RuntimePlatform: the phone platforms the game checks.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }
}
