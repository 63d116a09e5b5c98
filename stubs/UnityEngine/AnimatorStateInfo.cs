namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }
}
