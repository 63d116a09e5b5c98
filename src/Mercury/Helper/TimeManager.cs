using System;
using Mercury.StatSystem;

namespace Mercury.Helper
{
    public static class TimeManager
    {
        public static BaseModifier ForceStop(bool stop) { throw new NotImplementedException(); }
        public static void Remove(BaseModifier modifier) { throw new NotImplementedException(); }
        public static void Reset() { throw new NotImplementedException(); }
    }
}
