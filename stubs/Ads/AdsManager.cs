// Stand-in for the game's ads service (rewarded videos): no video is ready unless a test says so.
using System;
using UnityEngine;

public static class AdsManager
{
    private static bool s_rewardedVideoReady;

    public static event Action onRewardedVideoCompleted;

    /// <summary>
    /// Stand-in extra for tests only: makes a rewarded video ready (or not).
    /// </summary>
    public static void SetRewardedVideoReady(bool ready)
    {
        s_rewardedVideoReady = ready;
    }

    public static bool IsRewardedVideoReady()
    {
        return s_rewardedVideoReady;
    }

    /// <summary>
    /// Plays the ready video, which is then used up; it completes on a later frame. Without a
    /// ready video nothing happens.
    /// </summary>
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
