using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// The first component that implements T, or null when none does.
    /// </summary>
    public static T GetSafeInterface<T>(this GameObject go) where T : class
    {
        return go.GetComponent(typeof(T)) as T;
    }
}
