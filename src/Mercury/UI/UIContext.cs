using System;

namespace Mercury.UI
{
    public static class UIContext
    {
        public static T Get<T>(string key) { throw new NotImplementedException(); }
        public static void Remove(string key) { throw new NotImplementedException(); }
        public static void Store(string key, object value) { throw new NotImplementedException(); }
        public static void Store(string key, object value, bool notify) { throw new NotImplementedException(); }
    }
}
