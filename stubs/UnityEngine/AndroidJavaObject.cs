using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args) { throw new NotImplementedException(); }
        public T GetStatic<T>(string fieldName) { throw new NotImplementedException(); }
    }
}
