// Stand-in for the Unity engine's ScreenOrientation.
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait = 1,
        LandscapeLeft = 3,
    }
}
