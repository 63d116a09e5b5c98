// Stand-in for the Unity engine's 3D Collider: only named by the game, never queried.
namespace UnityEngine
{
    public class Collider : UnityEngine.Component
    {
    }
}
