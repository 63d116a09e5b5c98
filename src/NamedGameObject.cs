using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets code find a scene object by its name (e.g. the "blocker" over the game while it loads),
/// also after the object has been hidden: it counts from its Awake until it is destroyed.
/// </summary>
public class NamedGameObject : MonoBehaviour
{
    private static readonly Dictionary<string, NamedGameObject> s_objects = new Dictionary<string, NamedGameObject>();

    public static NamedGameObject Get(string name)
    {
        NamedGameObject found;
        return s_objects.TryGetValue(name, out found) && found != null ? found : null;
    }

    private void Awake()
    {
        s_objects[gameObject.name] = this;
    }

    private void OnDestroy()
    {
        if (Get(gameObject.name) == this)
        {
            s_objects.Remove(gameObject.name);
        }
    }
}
