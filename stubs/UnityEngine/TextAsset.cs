// Stand-in for the Unity engine's TextAsset: a data file's bytes and its text (UTF-8).
using System.Text;

namespace UnityEngine
{
    public class TextAsset : UnityEngine.Object
    {
        private readonly byte[] m_bytes;

        public TextAsset(string text)
        {
            m_bytes = Encoding.UTF8.GetBytes(text);
            name = "";
        }

        internal TextAsset(string name, byte[] bytes)
        {
            m_bytes = bytes;
            this.name = name;
        }

        public string text
        {
            get
            {
                int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
            }
        }
    }
}
