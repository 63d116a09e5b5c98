using UnityEngine;

public static class GameObjectExtensions
{
    /// <summary>
    /// Null also for a destroyed object, so callers never hold Unity's fake null.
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
