/*
 * Lazily finds an existing T in the scene. Failing that, it creates one on a new object hidden
 * from the hierarchy and named after T.
 */
using UnityEngine;

/// <summary>
/// Subclasses that must outlive a scene load call DontDestroyOnLoad themselves.
/// </summary>
public class HiddenSingleton<T> : MonoBehaviour where T : Component
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            // Unity's null check is also true for a destroyed component, so a destroyed instance
            // is looked up or recreated on the next access.
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<T>();
            }
            if (s_instance == null)
            {
                GameObject gameObject = new GameObject(typeof(T).Name);
                gameObject.hideFlags = HideFlags.HideInHierarchy;
                s_instance = gameObject.AddComponent<T>();
            }
            return s_instance;
        }
    }
}
