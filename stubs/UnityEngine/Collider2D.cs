// Stand-in for the Unity engine's Collider2D: the shape's offset from its object.
namespace UnityEngine
{
    public class Collider2D : UnityEngine.Behaviour
    {
        private Vector2 m_offset;

        public Vector2 offset
        {
            get { return m_offset; }
            set { m_offset = value; }
        }
    }
}
