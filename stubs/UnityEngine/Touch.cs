// Stand-in for the Unity engine's Touch: one finger on the screen, as the command driver touches it.
namespace UnityEngine
{
    public struct Touch
    {
        internal Vector2 m_position;
        internal TouchPhase m_phase;

        public Vector2 position
        {
            get { return m_position; }
        }

        public TouchPhase phase
        {
            get { return m_phase; }
        }
    }
}
