using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public static class AdsManager
{
    public static event Action onRewardedVideoCompleted;
    public static bool IsRewardedVideoReady() { throw new NotImplementedException(); }
    public static void ShowVideoAds(bool incentive) { throw new NotImplementedException(); }
}
