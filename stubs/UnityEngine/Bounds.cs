// Stand-in for the Unity engine's Bounds: an axis-aligned box from its centre and size.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_extents = size * 0.5f;
        }

        public Vector3 size
        {
            get { return m_extents * 2f; }
            set { m_extents = value * 0.5f; }
        }
    }
}
