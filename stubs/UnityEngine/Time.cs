using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { throw new NotImplementedException(); } }
        public static float timeScale { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public static float unscaledDeltaTime { get { throw new NotImplementedException(); } }
        public static float smoothDeltaTime { get { throw new NotImplementedException(); } }
        public static float unscaledTime { get { throw new NotImplementedException(); } }
    }
}
