// Stand-in for the Unity engine's Debug: the log goes to standard output, one line a message.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("", message);
        }

        public static void Log(object message, Object context)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            string trace = exception.StackTrace ?? "";
            int end = trace.IndexOf('\n');
            string place = (end >= 0 ? trace.Substring(0, end) : trace).Trim();
            Write("Exception: ", exception.GetType().Name + ": " + exception.Message + (place.Length > 0 ? " (" + place + ")" : ""));
        }

        private static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            // Line breaks become " | ", so each message takes one line, where Unity keeps them;
            // the context overloads ignore the context object.
            Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " | "));
        }
    }
}
