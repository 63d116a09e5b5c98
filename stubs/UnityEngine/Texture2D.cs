// Stand-in for the Unity engine's Texture2D: a blank image of a given size, or of the size of a loaded PNG.
namespace UnityEngine
{
    public sealed class Texture2D : UnityEngine.Texture
    {
        public Texture2D(int width, int height) : base(width, height)
        {
        }

        public bool LoadImage(byte[] data)
        {
            if (data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            Resize(BigEndian(data, 16), BigEndian(data, 20));
            return true;
        }

        private static int BigEndian(byte[] data, int start)
        {
            return (data[start] << 24) | (data[start + 1] << 16) | (data[start + 2] << 8) | data[start + 3];
        }
    }
}
