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

public class IapItem
{
    public static float HighestSpending { get { throw new NotImplementedException(); } }
    public int Amount { get { throw new NotImplementedException(); } }
    public string Pid { get { throw new NotImplementedException(); } }
    public string Tag { get { throw new NotImplementedException(); } }
    public static IapItem Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }

    public enum IAPItemType
    {
        GOLD,
        MONEY,
    }
}
