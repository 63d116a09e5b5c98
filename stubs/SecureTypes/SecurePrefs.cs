using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class SecurePrefs
{
    public static string GetString(string key) { throw new NotImplementedException(); }
    public static void SetString(string key, string value) { throw new NotImplementedException(); }
}
