using System;

namespace GameUp
{
    public static class SimpleJson
    {
        public static T DeserializeObject<T>(string json) { throw new NotImplementedException(); }
    }
}
