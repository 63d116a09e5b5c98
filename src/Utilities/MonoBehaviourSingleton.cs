/*
 * Finds a T in the scene on first access, or creates an object named after T that holds one. A
 * destroyed instance compares equal to null, so the next access finds or creates one again.
 */
using UnityEngine;

namespace Utilities
{
    public class MonoBehaviourSingleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}
