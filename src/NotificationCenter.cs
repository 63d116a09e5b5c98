using System;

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
