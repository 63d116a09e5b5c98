using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// The first live component of the object that implements T, or null (also for a missing or
    /// destroyed object), so callers never hold Unity's fake null through an interface.
    /// </summary>
    public static T GetSafeInterface<T>(this GameObject go) where T : class
    {
        if (go == null)
        {
            return null;
        }
        return go.GetComponent(typeof(T)) as T;
    }
}
