// Stand-in for the Unity engine's Sprite: the art is missing, so every sprite is a blank placeholder that keeps its name.
namespace UnityEngine
{
    /// <summary>
    /// A blank sprite is 100 by 100 pixels (the size of a new UI image) at 100 pixels a unit,
    /// with its pivot in the middle.
    /// </summary>
    public sealed class Sprite : UnityEngine.Object
    {
        private const int c_size = 100;
        private readonly Texture2D m_texture;

        internal Sprite(string name)
        {
            this.name = name;
            m_texture = new Texture2D(c_size, c_size);
            m_texture.name = name;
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
            get
            {
                return new Vector2(m_texture.width * 0.5f, m_texture.height * 0.5f);
            }
        }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(m_texture.width / pixelsPerUnit, m_texture.height / pixelsPerUnit, 0f)); }
        }

        public Rect rect
        {
            get { return new Rect(0f, 0f, m_texture.width, m_texture.height); }
        }

        public Rect textureRect
        {
            get { return rect; }
        }
    }
}
