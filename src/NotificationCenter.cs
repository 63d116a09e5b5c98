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

public static class NotificationCenter
{
    public static int IsRewardAvailable() { throw new NotImplementedException(); }
    public static void RegisterNotification(NotificationListener listener, NotificationCenter.NotificationType type) { throw new NotImplementedException(); }
    public static void UnregisterNotification(NotificationListener listener) { throw new NotImplementedException(); }
    public static void UpdateNotification(NotificationCenter.NotificationType type) { throw new NotImplementedException(); }

    public enum NotificationType
    {
        CrossPromoReward,
        DailyLogin,
        DailyShare,
        FriendReward,
        HelpGift,
        HelpRequest,
        KadoSakuReward,
        None,
        PhotoBook,
    }
}
