/*
 * Keeps a count for each notification type and pushes to each registered listener the sum over
 * every type in its flag mask. UpdateNotification splits a mask into single flags and recounts
 * each one. Help gifts and help requests are counted through GiftingManager callbacks and photos
 * from PhotoBook. Every other type counts the vault rewards that can be claimed now. Each new
 * count goes out straight away through SetCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A reward type counts the vault's valid rewards, typed by id as RewardItem types them.
/// </summary>
public static class NotificationCenter
{
    [Flags]
    public enum NotificationType
    {
        None = 0,
        DailyLogin = 1,
        DailyShare = 2,
        FriendReward = 4,
        CrossPromoReward = 8,
        KadoSakuReward = 16,
        HelpGift = 32,
        HelpRequest = 64,
        PhotoBook = 128
    }

    private static readonly Dictionary<NotificationListener, NotificationType> s_listeners = new Dictionary<NotificationListener, NotificationType>();
    private static readonly Dictionary<NotificationType, int> s_counts = new Dictionary<NotificationType, int>();

    public static int IsRewardAvailable()
    {
        return VaultRewards().Count(reward => reward.Validity == RewardValidity.ValidToClaim);
    }

    public static void RegisterNotification(NotificationListener listener, NotificationType type)
    {
        s_listeners[listener] = type;
        // Recounting the listener's types notifies it through SetCount. Registering the same
        // listener again replaces its mask.
        UpdateNotification(type);
    }

    public static void UnregisterNotification(NotificationListener listener)
    {
        s_listeners.Remove(listener);
    }

    public static void UpdateNotification(NotificationType type)
    {
        // Enum.GetValues also returns None, which is skipped here. Example: DailyLogin|HelpGift
        // (33) recounts just those two types.
        foreach (NotificationType single in Enum.GetValues(typeof(NotificationType)))
        {
            if (single != NotificationType.None && (type & single) != 0)
            {
                Count(single);
            }
        }
    }

    private static IEnumerable<IReward> VaultRewards()
    {
        return Rewards.DailyLogin.Concat(Rewards.VIPRewards).Concat(Rewards.CrossPromotions).Concat(new[] { Rewards.LuckyDraw });
    }

    private static void Count(NotificationType type)
    {
        switch (type)
        {
            case NotificationType.HelpGift:
                int total = 0;
                foreach (World world in World.GetAll())
                {
                    // total is shared by all the callbacks, so each one reports the sum over the
                    // worlds that have answered so far; the last one leaves the full total. A null
                    // list counts as zero.
                    GiftingManager.GetHelpGifts(world.HelpId, gifts => SetCount(type, total += gifts == null ? 0 : gifts.Count));
                }
                break;
            case NotificationType.HelpRequest:
                GiftingManager.GetHelpRequests(requests => SetCount(type, requests.Count));
                break;
            case NotificationType.PhotoBook:
                SetCount(type, PhotoBook.GetAll().Count(photo => photo.IsUnlocked && !photo.HasViewed));
                break;
            default:
                SetCount(type, VaultRewards().Count(reward => GetRewardType(reward.Id) == type && reward.Validity == RewardValidity.ValidToClaim));
                break;
        }
    }

    private static NotificationType GetRewardType(string id)
    {
        // The substring tests run in order. Lucky draw rewards count as DailyLogin, an id that
        // matches several tests takes the first match, and any id that matches none is
        // KadoSakuReward.
        if (id.Contains("daily_login_reward") || id.Contains("lucky_draw_reward"))
            return NotificationType.DailyLogin;
        if (id.Contains("daily_share_reward"))
            return NotificationType.DailyShare;
        if (id.Contains("friend"))
            return NotificationType.FriendReward;
        if (id.Contains("cross_promo"))
            return NotificationType.CrossPromoReward;
        return NotificationType.KadoSakuReward;
    }

    private static void SetCount(NotificationType type, int count)
    {
        s_counts[type] = count;
        // Iterating a ToList copy lets a listener unregister from inside its own update.
        foreach (KeyValuePair<NotificationListener, NotificationType> listener in s_listeners.ToList())
        {
            if ((listener.Value & type) != 0)
            {
                // Example: a listener on DailyLogin|DailyShare with counts 2 and 1 receives (true,
                // 3). Types that have never been counted add nothing.
                int total = s_counts.Where(pair => (listener.Value & pair.Key) != 0).Sum(pair => pair.Value);
                listener.Key.UpdateNotification(total > 0, total);
            }
        }
    }
}
