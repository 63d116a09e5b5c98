// Stand-in for the Unity engine's WaitForSeconds: a coroutine waits this long in scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds : UnityEngine.YieldInstruction
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }
}
