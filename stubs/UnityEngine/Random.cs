// Stand-in for the Unity engine's Random: a xorshift128 generator, seeded from the clock at start
// like Unity's and reseeded with InitState so that tests and runs repeat.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static uint s_x;
        private static uint s_y;
        private static uint s_z;
        private static uint s_w;
        private static bool s_seeded;

        public static void InitState(int seed)
        {
            s_x = (uint)seed;
            s_y = s_x * 1812433253u + 1u;
            s_z = s_y * 1812433253u + 1u;
            s_w = s_z * 1812433253u + 1u;
            s_seeded = true;
        }

        /// <summary>
        /// A float from 0 to 1, both ends included.
        /// </summary>
        public static float value
        {
            get { return (NextUInt() & 0x7FFFFFu) / 8388607f; }
        }

        /// <summary>
        /// A float from min to max, both ends included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>
        /// An int from min up to but not including max; min when the two are equal, and from max
        /// (excluded) up to min when max is below min, as in Unity.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            long span = Math.Abs((long)max - min);
            long step = NextUInt() % span;
            return (int)(max > min ? min + step : min - step);
        }

        private static uint NextUInt()
        {
            if (!s_seeded)
            {
                InitState(Environment.TickCount);
            }
            uint t = s_x ^ (s_x << 11);
            s_x = s_y;
            s_y = s_z;
            s_z = s_w;
            s_w = s_w ^ (s_w >> 19) ^ t ^ (t >> 8);
            return s_w;
        }
    }
}
