using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Found by name also while hidden, from its Awake until it is destroyed.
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
