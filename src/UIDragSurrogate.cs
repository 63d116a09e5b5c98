using System;
using UnityEngine;

public class UIDragSurrogate : UnityEngine.MonoBehaviour
{
    public void ClearTarget() { throw new NotImplementedException(); }
    public void SetTarget(Component target) { throw new NotImplementedException(); }
}
