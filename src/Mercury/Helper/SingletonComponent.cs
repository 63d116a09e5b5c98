/*
 * Gives each derived component type one shared instance. It finds one in the scene, or else
 * creates it on a new GameObject that survives scene loads.
 */
using UnityEngine;

namespace Mercury.Helper
{
    public class SingletonComponent<T> : MonoBehaviour where T : SingletonComponent<T>
    {
        private static T s_instance;

        protected static SingletonComponent<T> _Instance
        {
            get
            {
                if (s_instance == null)
                {
                    // The search runs again whenever the cached reference reads as null, which
                    // includes an instance that has since been destroyed.
                    s_instance = FindObjectOfType<T>();
                }
                if (s_instance == null)
                {
                    GameObject gameObject = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(gameObject);
                    s_instance = gameObject.AddComponent<T>();
                }
                return s_instance;
            }
        }
    }
}
