// Stand-in for the Unity engine's Texture2D: a blank image of a given size, or of the size of a loaded PNG or JPEG.
namespace UnityEngine
{
    public sealed class Texture2D : UnityEngine.Texture
    {
        public Texture2D(int width, int height) : base(width, height)
        {
        }

        /// <summary>
        /// Takes the image size from PNG or JPEG data (the pixels are not kept); other data gives
        /// false and leaves the texture as it was.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
                return true;
            }
            // JPEG segments follow its start marker; a start-of-frame one holds height, then width.
            for (int i = 2; data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + BigEndian(data, i + 2, 2))
            {
                byte marker = data[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    Resize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                    return true;
                }
            }
            return false;
        }

        private static int BigEndian(byte[] data, int start, int count)
        {
            int value = 0;
            for (int i = start; i < start + count; i++)
            {
                value = (value << 8) | data[i];
            }
            return value;
        }
    }
}
