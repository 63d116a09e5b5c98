// Stand-in for the Unity engine's BoxCollider2D: a box shape of a given size.
namespace UnityEngine
{
    public sealed class BoxCollider2D : UnityEngine.Collider2D
    {
        private Vector2 m_size = new Vector2(1f, 1f);

        public Vector2 size
        {
            get { return m_size; }
            set { m_size = value; }
        }
    }
}
