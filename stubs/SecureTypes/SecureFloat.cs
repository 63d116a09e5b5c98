using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public struct SecureFloat
{
    public static implicit operator SecureFloat(float value) { throw new NotImplementedException(); }
    public static implicit operator float(SecureFloat value) { throw new NotImplementedException(); }
}
