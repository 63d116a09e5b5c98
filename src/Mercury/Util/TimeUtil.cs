using System;

namespace Mercury.Util
{
    public static class TimeUtil
    {
        public static double CurrentUnix { get { throw new NotImplementedException(); } }
        public static bool IsUniqueToday(string key, bool save = true) { throw new NotImplementedException(); }
        public static string ToMMSS(this float seconds) { throw new NotImplementedException(); }
    }
}
