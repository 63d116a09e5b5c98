using System;

public static class AnalyticsManager
{
    public static void Init() { throw new NotImplementedException(); }
    public static void SendClaimedLuckyDraw(Analytics.LuckyDrawType type, int money, int gold) { throw new NotImplementedException(); }
    public static void SendEndPlay(int totalPlayTime, int starCount, int gettingRewardStar, int totalMoney, int stamina, string worldId, string stageId, bool isNewRecord, Analytics.EndContition endCondition) { throw new NotImplementedException(); }
    public static void SendGoldUsage(Analytics.GoldSpendingSource source, int amount) { throw new NotImplementedException(); }
    public static void SendIapLog(string pid, int gold, int money, int repeatCount) { throw new NotImplementedException(); }
    public static void SendStartPlay(string worldId, string stageId) { throw new NotImplementedException(); }
    public static void SendVideoAds(Analytics.VideoSource source, Analytics.VideoState state, Analytics.VideoType type, object reward) { throw new NotImplementedException(); }
}
