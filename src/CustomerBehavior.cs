using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using Mercury.UI;
using Mercury.Util;
using Mercury.Social;
using Mercury.StatSystem;
using UniRx;
using RSG;
using CustomScoreBoard;
using Utilities;
using WellaRo;
using CustomEventQueue;
using DaikonForge.Tween;

public class CustomerBehavior : UnityEngine.MonoBehaviour
{
    public static LinkedList<CustomerBehavior> customerList;
    public bool IsOrdering { get { throw new NotImplementedException(); } }
    public IOrder Order { get { throw new NotImplementedException(); } }
    public float Progress { get { throw new NotImplementedException(); } }
    public void GoAway() { throw new NotImplementedException(); }
    public void Serve() { throw new NotImplementedException(); }
}
