using System;

namespace UnityEngine
{
    public class AndroidJavaClass : UnityEngine.AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new NotImplementedException(); }
    }
}
