// Stand-in for the game's analytics enums: the names of the events' values (spelled as the game spells them).
public static class Analytics
{

    public enum EndContition
    {
        END_LOSE,
        END_QUIT,
        END_WIN,
    }

    public enum GoldSpendingSource
    {
        GOLD_REVIVE,
        GOLD_UNLOCK_CHP,
    }

    public enum IapBuyCount
    {
        GoldBuyRepeatCount,
        MoneyBuyRepeatCount,
        SuperBuyRepeatCount,
    }

    public enum LuckyDrawType
    {
        GOLD,
        MONEY,
        POWER_UP_HOUR_GLASS,
        POWER_UP_OCHA,
        POWER_UP_SERVBOT,
    }

    public enum VideoSource
    {
        doubleDailyReward,
        doubleShareReward,
        revive,
    }

    public enum VideoState
    {
        AD_REQUESTED,
        AD_WATCHED,
        adsView,
    }

    public enum VideoType
    {
        incentiveAds,
    }
}
