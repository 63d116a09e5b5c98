using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float smoothDeltaTime { get { throw new NotImplementedException(); } }
        public static float unscaledTime { get { throw new NotImplementedException(); } }
    }
}
