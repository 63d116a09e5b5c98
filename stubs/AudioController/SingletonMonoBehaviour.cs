using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class SingletonMonoBehaviour<T> : UnityEngine.MonoBehaviour
{
    public static T Instance { get { throw new NotImplementedException(); } }
}
