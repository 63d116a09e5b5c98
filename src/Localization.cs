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

public class Localization
{
    public string id;
    public static event Action<Localization> onChangeLanguage;
    public static string Get(string key) { throw new NotImplementedException(); }
    public static void Init(string language) { throw new NotImplementedException(); }
    public static void SetLanguage(string language) { throw new NotImplementedException(); }
}
