using System;
using UnityEngine;

public class UIDropSurrogate : UnityEngine.MonoBehaviour
{
    public void ClearTarget() { throw new NotImplementedException(); }
    public void SetTarget(Component target) { throw new NotImplementedException(); }
}
