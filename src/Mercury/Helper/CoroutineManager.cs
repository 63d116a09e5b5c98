using System;

namespace Mercury.Helper
{
    public static class CoroutineManager
    {
        public static void WaitAndDo(float delay, Action action) { throw new NotImplementedException(); }
    }
}
