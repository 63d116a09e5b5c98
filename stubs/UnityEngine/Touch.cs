// Stand-in for the Unity engine's Touch: one finger on the screen, as the command driver touches it.
namespace UnityEngine
{
    public struct Touch
    {
        internal Vector2 m_position;
        internal Vector2 m_deltaPosition;
        internal TouchPhase m_phase;

        public int fingerId
        {
            get { return 0; }
        }

        public Vector2 position
        {
            get { return m_position; }
        }

        public Vector2 deltaPosition
        {
            get { return m_deltaPosition; }
        }

        public TouchPhase phase
        {
            get { return m_phase; }
        }
    }
}
