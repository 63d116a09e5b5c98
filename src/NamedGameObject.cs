using System;

public class NamedGameObject : UnityEngine.MonoBehaviour
{
    public static NamedGameObject Get(string name) { throw new NotImplementedException(); }
}
