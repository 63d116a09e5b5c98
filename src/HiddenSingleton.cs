using System;

public class HiddenSingleton<T> : UnityEngine.MonoBehaviour
{
    public static T Instance { get { throw new NotImplementedException(); } }
}
