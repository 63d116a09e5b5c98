// Stand-in for the Unity engine's Time: the clock of the player loop, which advances by a fixed step a frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_time;
        private static double s_unscaledTime;
        private static float s_deltaTime;
        private static float s_unscaledDeltaTime;
        private static float s_timeScale = 1f;
        private static int s_frameCount;

        public static float time
        {
            get { return (float)s_time; }
        }

        public static float deltaTime
        {
            get { return s_deltaTime; }
        }

        public static float smoothDeltaTime
        {
            // Returns deltaTime unsmoothed in this stub, unlike Unity, which smooths it over
            // recent frames.
            get { return s_deltaTime; }
        }

        public static float unscaledTime
        {
            get { return (float)s_unscaledTime; }
        }

        public static float unscaledDeltaTime
        {
            get { return s_unscaledDeltaTime; }
        }

        public static int frameCount
        {
            get { return s_frameCount; }
        }

        public static float timeScale
        {
            get { return s_timeScale; }
            // Any value is kept here; Unity refuses values outside 0 to 100.
            set { s_timeScale = value; }
        }

        internal static void Advance(float step)
        {
            s_frameCount++;
            s_unscaledDeltaTime = step;
            s_deltaTime = step * s_timeScale;
            s_unscaledTime += step;
            s_time += (double)step * s_timeScale;
        }

        internal static void Reset()
        {
            s_time = 0;
            s_unscaledTime = 0;
            s_deltaTime = 0f;
            s_unscaledDeltaTime = 0f;
            s_timeScale = 1f;
            s_frameCount = 0;
        }
    }
}
