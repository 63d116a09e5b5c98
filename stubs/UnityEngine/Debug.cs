using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { throw new NotImplementedException(); }
        public static void Log(object message, Object context) { throw new NotImplementedException(); }
        public static void LogError(object message) { throw new NotImplementedException(); }
        public static void LogError(object message, Object context) { throw new NotImplementedException(); }
        public static void LogException(Exception exception) { throw new NotImplementedException(); }
        public static void LogWarning(object message) { throw new NotImplementedException(); }
    }
}
