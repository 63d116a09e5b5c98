// Stand-in for the Unity engine's Rect: an axis-aligned rectangle from its minimum corner and size.
namespace UnityEngine
{
    public struct Rect
    {
        private float m_x;
        private float m_y;
        private float m_width;
        private float m_height;

        public Rect(float x, float y, float width, float height)
        {
            m_x = x;
            m_y = y;
            m_width = width;
            m_height = height;
        }

        public float x
        {
            get { return m_x; }
            set { m_x = value; }
        }

        public float y
        {
            get { return m_y; }
            set { m_y = value; }
        }

        public float width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public float height
        {
            get { return m_height; }
            set { m_height = value; }
        }

        public float xMin
        {
            // With a negative width this is x + width, unlike Unity, where xMin is always x.
            get { return System.Math.Min(m_x, m_x + m_width); }
        }

        public float yMin
        {
            get { return System.Math.Min(m_y, m_y + m_height); }
        }

        public float xMax
        {
            get { return System.Math.Max(m_x, m_x + m_width); }
        }

        public float yMax
        {
            get { return System.Math.Max(m_y, m_y + m_height); }
        }

        public Vector2 center
        {
            get { return new Vector2(m_x + m_width / 2f, m_y + m_height / 2f); }
        }

        public Vector2 max
        {
            get { return new Vector2(xMax, yMax); }
        }
    }
}
