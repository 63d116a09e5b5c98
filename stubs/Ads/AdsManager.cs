// Stand-in for the game's ads service (rewarded videos): no video is ready unless a test says so.
using System;
using UnityEngine;

public static class AdsManager
{
    private static bool s_rewardedVideoReady;

    public static event Action onRewardedVideoCompleted;

    /// <summary>
    /// Stand-in extra for tests only.
    /// </summary>
    public static void SetRewardedVideoReady(bool ready)
    {
        s_rewardedVideoReady = ready;
    }

    public static bool IsRewardedVideoReady()
    {
        return s_rewardedVideoReady;
    }

    public static void ShowVideoAds(bool incentive)
    {
        if (!s_rewardedVideoReady)
        {
            return;
        }
        s_rewardedVideoReady = false;
        Debug.Log("AdsManager: playing a video (incentive " + incentive + ")");
        PlayerLoop.Post(() =>
        {
            Debug.Log("AdsManager: video completed");
            if (incentive && onRewardedVideoCompleted != null)
            {
                onRewardedVideoCompleted();
            }
        });
    }
}
