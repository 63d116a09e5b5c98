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

public static class Rewards
{
    public static IReward[] CrossPromotions;
    public static IReward[] DailyLogin;
    public static IReward LuckyDraw;
    public static IReward[] SpecialStageRewards;
    public static Dictionary<string, IReward[]> StarRewards;
    public static IReward[] VIPRewards;
    public static void Init() { throw new NotImplementedException(); }
}
