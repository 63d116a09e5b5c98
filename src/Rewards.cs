using System;
using System.Collections.Generic;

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
