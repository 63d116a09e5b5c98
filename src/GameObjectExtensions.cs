using System;
using UnityEngine;

public static class GameObjectExtensions
{
    public static T GetSafeInterface<T>(this GameObject go) where T : class { throw new NotImplementedException(); }
}
