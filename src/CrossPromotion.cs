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

public class CrossPromotion
{
    public string ImgUrl { get { throw new NotImplementedException(); } }
    public string InstallUrl { get { throw new NotImplementedException(); } }
    public static CrossPromotion Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
}
