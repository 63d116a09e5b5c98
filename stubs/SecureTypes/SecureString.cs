using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public struct SecureString
{
    public static implicit operator SecureString(string value) { throw new NotImplementedException(); }
    public static implicit operator string(SecureString value) { throw new NotImplementedException(); }
}
