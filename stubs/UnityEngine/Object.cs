using System;

namespace UnityEngine
{
    public class Object
    {
        public HideFlags hideFlags { get { throw new NotImplementedException(); } set { } }
        public string name { get { throw new NotImplementedException(); } set { } }
        public static void Destroy(Object obj) { throw new NotImplementedException(); }
        public static void DontDestroyOnLoad(Object target) { throw new NotImplementedException(); }
        public static T FindObjectOfType<T>() where T : Object { throw new NotImplementedException(); }
        public static T Instantiate<T>(T original) where T : Object { throw new NotImplementedException(); }
        public static implicit operator bool(Object exists) { throw new NotImplementedException(); }
    }
}
