// Stand-in for the Unity engine's Screen: a 1080x1920 portrait phone unless SetResolution says otherwise.
namespace UnityEngine
{
    public static class Screen
    {
        private static int s_width = 1080;
        private static int s_height = 1920;
        private static ScreenOrientation s_orientation = ScreenOrientation.Portrait;

        public static int width
        {
            get { return s_width; }
        }

        public static int height
        {
            get { return s_height; }
        }

        public static ScreenOrientation orientation
        {
            get { return s_orientation; }
            set { s_orientation = value; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored in this stub.
            s_width = width;
            s_height = height;
        }
    }
}
