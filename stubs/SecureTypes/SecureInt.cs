using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public struct SecureInt
{
    public static implicit operator SecureInt(int value) { throw new NotImplementedException(); }
    public static implicit operator int(SecureInt value) { throw new NotImplementedException(); }
}
