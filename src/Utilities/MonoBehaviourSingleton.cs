using UnityEngine;

namespace Utilities
{
    /// <summary>
    /// Instance is the one a subclass registered in _instance, else the first T found, else a new T
    /// on a new GameObject named after it.
    /// </summary>
    public class MonoBehaviourSingleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;

        public static T Instance
        {
            get
            {
                if ((Object)_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                if ((Object)_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
