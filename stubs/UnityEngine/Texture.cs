// Stand-in for the Unity engine's Texture: an image's size (the pixels themselves are not kept).
namespace UnityEngine
{
    public class Texture : UnityEngine.Object
    {
        private int m_width;
        private int m_height;

        internal Texture(int width, int height)
        {
            m_width = width;
            m_height = height;
        }

        protected void Resize(int width, int height)
        {
            m_width = width;
            m_height = height;
        }

        public int width
        {
            get { return m_width; }
        }

        public int height
        {
            get { return m_height; }
        }
    }
}
