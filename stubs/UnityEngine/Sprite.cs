// Stand-in for the Unity engine's Sprite: the art is missing, so every sprite is a blank placeholder that keeps its name.
namespace UnityEngine
{
    public sealed class Sprite : UnityEngine.Object
    {
        private const int c_size = 100;
        private readonly Texture2D m_texture;
        private readonly Rect m_rect;
        private readonly Vector2 m_pivot;

        internal Sprite(string name) : this(new Texture2D(c_size, c_size), new Rect(0f, 0f, c_size, c_size), new Vector2(0.5f, 0.5f))
        {
            this.name = name;
            m_texture.name = name;
        }

        private Sprite(Texture2D texture, Rect rect, Vector2 pivot)
        {
            m_texture = texture;
            m_rect = rect;
            m_pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y);
        }

        /// <summary>
        /// The pivot is given as a fraction of rect, as in Unity.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite(texture, rect, pivot);
        }

        public Texture2D texture
        {
            get { return m_texture; }
        }

        public float pixelsPerUnit
        {
            get { return c_size; }
        }

        public Vector2 pivot
        {
            get { return m_pivot; }
        }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(m_rect.width / pixelsPerUnit, m_rect.height / pixelsPerUnit, 0f)); }
        }

        public Rect rect
        {
            get { return m_rect; }
        }

        public Rect textureRect
        {
            get { return rect; }
        }
    }
}
