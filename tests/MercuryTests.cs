/*
 * Tests Mercury helpers: Messenger dispatch order and message pooling, TimeManager stops, Timer
 * updates, UIContext bindings, the help gift log, sprite lookup from bundles, and the gifting log.
 * The constructor clears test state and resets TimeManager, so a stop left standing by one fact
 * cannot freeze time in the next.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Mercury.Event;
using Mercury.Helper;
using Mercury.Social;
using Mercury.StatSystem;
using Mercury.UI;
using Mercury.Util;
using Mercury.Util.Storage;
using UnityEngine;
using Xunit;

public class MercuryTests
{
    public MercuryTests()
    {
        TestState.Fresh();
        TimeManager.Reset();
    }

    /// <summary>
    /// Records the value read from UIContext under its key on every Bind call, which lets the test
    /// see exactly which stores triggered a bind.
    /// </summary>
    public class CountingBinder : UIBinder
    {
        public readonly List<int> bound = new List<int>();

        public override void Bind()
        {
            bound.Add(UIContext.Get<int>(key));
        }
    }

    [Fact]
    public void MessengerDispatchesInSubscriptionOrderAndReleasesAutoReleaseMessagesAfterwards()
    {
        List<string> heard = new List<string>();
        Func<BaseMessage, bool> b = delegate { heard.Add("b"); return false; };
        // a removes b from the subscriber list while the dispatch is still running.
        Func<BaseMessage, bool> a = delegate { heard.Add("a"); Messenger.Instance.Unsubscribe<ChangeToNightMessage>(b); return false; };
        Func<BaseMessage, bool> consumer = delegate { heard.Add("consumer"); return true; };
        Func<BaseMessage, bool> last = delegate { heard.Add("last"); return false; };
        Messenger.Instance.Subscribe<ChangeToNightMessage>(a);
        Messenger.Instance.Subscribe<ChangeToNightMessage>(b);
        Messenger.Instance.Subscribe<ChangeToNightMessage>(consumer);
        Messenger.Instance.Subscribe<ChangeToNightMessage>(last);

        // Unsubscribed during the dispatch, b is skipped; consumer's true stops the rest.
        ChangeToNightMessage now = ChangeToNightMessage.Obtain();
        Messenger.Instance.TriggerMessage(now);
        Assert.Equal(new[] { "a", "consumer" }, heard);
        // Once the dispatch is over, the message is back in its pool, so the next Obtain returns
        // the very same instance.
        Assert.Same(now, ChangeToNightMessage.Obtain());

        // Queued delays count unscaled time, so they run out while the game is stopped.
        heard.Clear();
        TimeManager.ForceStop(true);
        ChangeToNightMessage later = ChangeToNightMessage.Obtain();
        // Queued with a 0.5 s delay, the message is not delivered after 0.4 s but is delivered
        // once 0.6 s in total has passed.
        Messenger.Instance.QueueMessage(later, 0.5f);
        PlayerLoop.Run(0.4f);
        Assert.Empty(heard);
        PlayerLoop.Run(0.2f);
        Assert.Equal(new[] { "a", "consumer" }, heard);
        Assert.Same(later, ChangeToNightMessage.Obtain());

    }

    [Fact]
    public void TimeStaysStoppedWhileAnyStopStands()
    {
        // Each ForceStop returns its own modifier. With one of the two removed, timeScale stays 0,
        // and it goes back to 1 only after both are removed.
        BaseModifier pause = TimeManager.ForceStop(true);
        BaseModifier revive = TimeManager.ForceStop(true);
        TimeManager.Remove(pause);
        Assert.Equal(0f, Time.timeScale);
        TimeManager.Remove(revive);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TimersCountScaledOrUnscaledTimeGoOnAfterStopAndCompleteOnce()
    {
        int completed = 0;
        Timer scaled = new Timer(0.5f);
        // The Unscaled update type makes this timer count unscaled time, so it keeps running while
        // the game is stopped.
        Timer unscaled = new Timer(0.5f, true, Timer.UpdateType.Unscaled);
        unscaled.onComplete += delegate { completed++; };
        scaled.Start();
        TimeManager.ForceStop(true);

        // While time is stopped the scaled timer stays at 0. The unscaled timer counts the first
        // 0.2 s, giving 0.2 / 0.5 = 0.4, and then holds at 0.4 through the next 0.2 s because Stop
        // paused it.
        PlayerLoop.Run(0.2f);
        unscaled.Stop();
        PlayerLoop.Run(0.2f);
        Assert.Equal(0f, scaled.NormalizedTime);
        Assert.Equal(0.4f, unscaled.NormalizedTime, 3);

        unscaled.Start();
        PlayerLoop.Run(1f);
        // After resuming, 1 s more overshoots the 0.5 s duration, but NormalizedTime is clamped to
        // 1 and onComplete fires only once.
        Assert.Equal(1f, unscaled.NormalizedTime);
        Assert.Equal(1, completed);

        unscaled.Reset();
        Assert.Equal(0f, unscaled.NormalizedTime);
        // Lifting the stop lets the scaled timer run its full 0.5 s and reach 1.
        TimeManager.Reset();
        PlayerLoop.Run(0.5f);
        Assert.Equal(1f, scaled.NormalizedTime);
    }

    [Fact]
    public void UIContextBindsABinderWhenItsValueChangesOrOnNotify()
    {
        // The value is stored before the binder exists.
        UIContext.Store("mercury_test", 3);
        CountingBinder binder = new GameObject("binder").AddComponent<CountingBinder>();
        binder.key = "mercury_test";

        // Of the calls from here on, only the values 3 and 4 reach Bind, in that order. Storing 5
        // while the binder is disabled and removing the key bind nothing.
        UIContext.Store("mercury_test", 3);
        UIContext.Store("mercury_test", 3, true);
        UIContext.Store("mercury_test", 4);
        binder.enabled = false;
        UIContext.Store("mercury_test", 5);
        UIContext.Remove("mercury_test");

        Assert.Equal(new[] { 3, 4 }, binder.bound);
        // After Remove, reading the key gives the default value of int, 0.
        Assert.Equal(0, UIContext.Get<int>("mercury_test"));
    }

    [Fact]
    public void TheHelpGiftLogIsKeptAcrossRuns()
    {
        HelpGiftLogger.Instance.SaveGiftLog("world_1", new ReceivedGift { objectId = "help_1", senderId = "f1", senderName = "Sena" });
        // PlayerLoop.Reset stands for a restart, so the name read back must come from saved data.
        PlayerLoop.Reset();

        Assert.Equal("Sena", HelpGiftLogger.Instance.GetWorldHelpGifter("world_1")[0].senderName);
    }

    [Fact]
    public void BundleSpritesAreFoundBeforeResources()
    {
        // Builds a zip bundle in persistent storage holding one empty entry, slice_a.png.
        string bundle = Storage.BuildPath(Application.persistentDataPath, "bundle");
        using (ZipArchive archive = ZipFile.Open(bundle, ZipArchiveMode.Create))
        {
            archive.CreateEntry("slice_a.png");
        }

        ResourceManager.LoadAssetsFromBundle(bundle, typeof(Sprite));
        Sprite slice = ResourceManager.LoadSpriteSlice("atlas", "slice_a");
        Assert.Equal("slice_a", slice.name);
        // The sprite is taken from the bundle: it has the slice's name but is not the object
        // Resources would load.
        Assert.NotSame(Resources.Load<Sprite>("slice_a"), slice);
    }

    [Fact]
    public void AGiftCountsAsSentTodayOnlyOnceLogged()
    {
        // The check is made twice to show that checking alone does not log a gift.
        Assert.False(GiftingManager.IsAlreadySentToday("friend_1", "gift_1"));
        Assert.False(GiftingManager.IsAlreadySentToday("friend_1", "gift_1"));

        GiftingManager.LogGiftTransaction("gift_1", new List<string> { "friend_1" });

        Assert.True(GiftingManager.IsAlreadySentToday("friend_1", "gift_1"));
        // Logging a gift as sent does not mark it as requested.
        Assert.False(GiftingManager.IsAlreadyRequestedToday("friend_1", "gift_1"));
    }
}
