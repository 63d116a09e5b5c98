using System;

namespace Utilities
{
    public class MonoBehaviourSingleton<T> : UnityEngine.MonoBehaviour
    {
        protected static T _instance;
        public static T Instance { get { throw new NotImplementedException(); } }
    }
}
