using System;

public static class AdsManager
{
    public static event Action onRewardedVideoCompleted;
    public static bool IsRewardedVideoReady() { throw new NotImplementedException(); }
    public static void ShowVideoAds(bool incentive) { throw new NotImplementedException(); }
}
