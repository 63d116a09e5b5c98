using System;

public class SingletonMonoBehaviour<T> : UnityEngine.MonoBehaviour
{
    public static T Instance { get { throw new NotImplementedException(); } }
}
