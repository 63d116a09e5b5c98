// Stand-in for the game's analytics service: every event is written to the log, one line with its name and values.
using UnityEngine;

public static class AnalyticsManager
{
    public static void Init()
    {
        Send("init");
    }

    public static void SendStartPlay(string worldId, string stageId)
    {
        Send("start_play", "worldId", worldId, "stageId", stageId);
    }

    public static void SendEndPlay(int totalPlayTime, int starCount, int gettingRewardStar, int totalMoney, int stamina, string worldId, string stageId, bool isNewRecord, Analytics.EndContition endCondition)
    {
        Send("end_play", "totalPlayTime", totalPlayTime, "starCount", starCount, "gettingRewardStar", gettingRewardStar, "totalMoney", totalMoney, "stamina", stamina, "worldId", worldId, "stageId", stageId, "isNewRecord", isNewRecord, "endCondition", endCondition);
    }

    public static void SendGoldUsage(Analytics.GoldSpendingSource source, int amount)
    {
        Send("gold_usage", "source", source, "amount", amount);
    }

    public static void SendIapLog(string pid, int gold, int money, int repeatCount)
    {
        Send("iap", "pid", pid, "gold", gold, "money", money, "repeatCount", repeatCount);
    }

    public static void SendClaimedLuckyDraw(Analytics.LuckyDrawType type, int money, int gold)
    {
        Send("claimed_lucky_draw", "type", type, "money", money, "gold", gold);
    }

    /// <summary>
    /// reward is the game's IReward, which the stand-ins cannot see.
    /// </summary>
    public static void SendVideoAds(Analytics.VideoSource source, Analytics.VideoState state, Analytics.VideoType type, object reward)
    {
        Send("video_ads", "source", source, "state", state, "type", type, "reward", reward == null ? null : reward.GetType().Name);
    }

    private static void Send(string eventName, params object[] namesAndValues)
    {
        string line = "Analytics: " + eventName;
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            line += " " + namesAndValues[i] + "=" + (namesAndValues[i + 1] ?? "none");
        }
        Debug.Log(line);
    }
}
