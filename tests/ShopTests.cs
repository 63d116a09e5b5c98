using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using Fentaza.IAP;
using Mercury.Event;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The scene the start builds, booted for a new player and driven by typed commands.
/// </summary>
internal static class GameScene
{
    /// <summary>
    /// With onMap, the player has cleared stage_0 and enters the world map; before runs ahead of the boot.
    /// </summary>
    public static void Boot(bool onMap = false, Action before = null)
    {
        TestState.Fresh();
        Application.systemLanguage = SystemLanguage.English;
        foreach (FieldInfo uiEvent in typeof(UIEvent).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            uiEvent.SetValue(null, null);
        }
        typeof(MainMenuUI).GetField("isShown", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        typeof(AnnouncementBroker).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        if (onMap)
        {
            SaveGame.SetStageScore("stage_0", 100);
        }
        if (before != null)
        {
            before();
        }
        PlayerBuild.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
        PlayerLoop.Step();
        if (onMap)
        {
            Play("tap Enter", "wait 1");
        }
    }

    public static string Play(params string[] commands)
    {
        return Log(delegate
        {
            foreach (string command in commands)
            {
                PlayerLoop.RunCommand(command, Console.Out);
            }
        });
    }

    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static List<T> Listen<T>() where T : BaseMessage
    {
        List<T> received = new List<T>();
        Messenger.Instance.Subscribe<T>(delegate(BaseMessage message) { received.Add((T)message); return false; });
        return received;
    }
}

public class ShopTests
{
    private const string c_pid = "com.fentaza.jfchain.";

    private static IAPWindowView Shop
    {
        get { return Object.FindObjectOfType<IAPWindowView>(); }
    }

    [Fact]
    public void TheShopBuysThroughTheHandlerWhichCreditsOnlyWhatTheStorePaid()
    {
        GameScene.Boot(true);
        int closed = 0;
        IAPWindowView.onIAPWindowClosed += delegate { closed++; };

        string log = GameScene.Play("tap AddMoney", "tap 5000money", "wait 0.1");
        Assert.Contains("IAPManager: purchase " + c_pid + "5000money failed (unpaid)", log);
        Assert.Equal(0, SaveGame.money);

        GameScene.Play("tap 5000money");
        IAPManager.ApprovePurchaseForTest(c_pid + "5000money");
        GameScene.Play("wait 0.1", "tap ShopClose");
        Assert.Equal(5000, SaveGame.money);
        Assert.Equal(1, ES2.Load<int>("MoneyBuyRepeatCount"));
        Assert.False(Shop.Dialog.activeSelf);
        Assert.Equal(1, closed);
    }

    [Fact]
    public void PaidPurchasesCreditByTagAndCountRepeats()
    {
        GameScene.Boot();
        IAPManager.ApprovePurchaseForTest(c_pid + "10gold");
        IAPManager.ApprovePurchaseForTest(c_pid + "10gold");
        Assert.Equal(20, SaveGame.gold);
        Assert.Equal(2, ES2.Load<int>("GoldBuyRepeatCount"));
        Assert.False(ObscuredPrefs.GetBool("firstBuyer", true));

        IAPManager.ApprovePurchaseForTest(c_pid + "superpack");
        Assert.Equal(3020, SaveGame.gold);
        Assert.Equal(3000000, SaveGame.money);

        Assert.Equal(RewardValidity.InvalidToClaim, Rewards.VIPRewards[1].Validity);
        IAPManager.ApprovePurchaseForTest(c_pid + "vip_silver2");
        Assert.True(VIP.GetAll()[1].IsSubscribed);
        Assert.False(VIP.GetAll()[0].IsSubscribed);
        Assert.Equal(RewardValidity.ValidToClaim, Rewards.VIPRewards[1].Validity);
        Assert.Equal(3020, SaveGame.gold);
    }

    [Fact]
    public void AGoldOfferOpensTheTierThatTheHighestSpendingPicks()
    {
        bool opened = false;
        GameScene.Boot(false, delegate
        {
            UIEvent.OpenIAPDialogE += delegate { opened = true; };
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY);
        });
        Assert.False(opened);
        PlayerPrefs.SetInt("has_offered", 1);
        string[] bought = { null, "10gold", "55gold", "120gold", "250gold" };
        string[] shown = { "10gold", "vip_bronze", "vip_silver2", "vip_gold", null };
        for (int i = 0; i < bought.Length; i++)
        {
            if (bought[i] != null)
            {
                ES2.Save<int>(1, c_pid + bought[i] + "_purchase_count");
            }
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
            Assert.Equal(shown[i] != null, Shop.detailPage.activeSelf);
            Assert.Equal(shown[i] == null, Shop.goldList.activeSelf);
            Assert.Equal(shown[i] == null ? "" : c_pid + shown[i], Shop.detailLabel.text);
            Shop.detailLabel.text = "";
        }

        AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY);
        Assert.True(Shop.moneyList.activeSelf);
    }

    [Fact]
    public void TheSpecialOfferGoesOnceToWhoNeverSpentUntilBoughtOrDeclined()
    {
        GameScene.Boot();
        List<ShowIapOfferMessage> offers = GameScene.Listen<ShowIapOfferMessage>();
        AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
        GameScene.Play("wait 1.1");
        ShowIapOfferMessage offer = Assert.Single(offers);
        Assert.Equal(c_pid + "55gold.alt", offer.pidDsc);
        Assert.False(Shop.Dialog.activeSelf);

        offer.declineCallback();
        Assert.Equal(1, PlayerPrefs.GetInt("has_offered", 0));
        PlayerPrefs.SetInt("has_offered", 0);

        // An unpaid purchase leaves the offer open to come again.
        UIEvent.OpenIAPDialog(IapItem.IAPItemType.GOLD);
        offer.acceptCallback(Shop);
        GameScene.Play("wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("has_offered", 0));
        Assert.True(Shop.Dialog.activeSelf);

        offer.acceptCallback(Shop);
        IAPManager.ApprovePurchaseForTest(c_pid + "55gold.alt");
        GameScene.Play("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("has_offered", 0));
        Assert.False(Shop.Dialog.activeSelf);
        Assert.Equal(55, SaveGame.gold);

        AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
        GameScene.Play("wait 1.1");
        Assert.Single(offers);
        Assert.Equal(c_pid + "vip_bronze", Shop.detailLabel.text);
    }

    [Fact]
    public void BackOnTheMapAfterAScoreOnTheReviewStageTheGameAsksOnceForAReview()
    {
        GameScene.Boot();
        List<ShowReviewUsMessage> asked = GameScene.Listen<ShowReviewUsMessage>();
        Action changeScene = Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap;
        changeScene();
        GameScene.Play("wait 1.1");
        Assert.Empty(asked);

        SaveGame.SetStageScore("stage_5", 100);
        changeScene();
        GameScene.Play("wait 1.1");
        Assert.Single(asked).noCB();
        changeScene();
        GameScene.Play("wait 1.1");
        Assert.Single(asked);

        PlayerPrefs.SetInt("has_reviewed", 0);
        changeScene();
        GameScene.Play("wait 1.1");
        Assert.Contains("OpenURL: market://details?id=com.fentaza.jfchain", GameScene.Log(asked[1].yesCB));
        Assert.Equal(1, PlayerPrefs.GetInt("has_reviewed", 0));
    }
}
