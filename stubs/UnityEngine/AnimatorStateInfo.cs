// Stand-in for the Unity engine's AnimatorStateInfo: the state an animator entered (no states are played here).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
