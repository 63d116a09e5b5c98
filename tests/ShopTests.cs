using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Fentaza.IAP;
using Mercury.Event;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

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
        TestScene.Boot(true);
        int closed = 0;
        IAPWindowView.onIAPWindowClosed += delegate { closed++; };

        string log = TestScene.Play("tap AddMoney", "tap 5000money", "wait 0.1");
        Assert.Contains("IAPManager: purchase " + c_pid + "5000money failed (unpaid)", log);
        Assert.Equal(0, SaveGame.money);

        TestScene.Play("tap 5000money");
        IAPManager.ApprovePurchaseForTest(c_pid + "5000money");
        TestScene.Play("wait 0.1", "tap ShopClose");
        Assert.Equal(5000, SaveGame.money);
        Assert.Equal(1, ES2.Load<int>("MoneyBuyRepeatCount"));
        Assert.False(Shop.Dialog.activeSelf);
        Assert.Equal(1, closed);
    }

    [Fact]
    public void PaidPurchasesCreditByTagAndCountRepeats()
    {
        TestScene.Boot();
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
        TestScene.Boot(false, delegate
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
        TestScene.Boot(true);
        SpecialOfferUI offer = Object.FindObjectOfType<SpecialOfferUI>();
        string shown = TestScene.Play("tap AddGold", "wait 1.1", "look");
        Assert.Contains("OriginalItem \"55 gold for $4.99\"", shown);
        Assert.Contains("OfferedItem \"55 gold for $0.99\"", shown);
        Assert.False(Shop.Dialog.activeSelf);

        // Close asks first; only Yes declines.
        TestScene.Play("tap OfferClose", "tap No");
        Assert.True(offer.Dialog.activeSelf);
        TestScene.Play("tap OfferClose", "tap Yes");
        Assert.False(offer.Dialog.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("has_offered", 0));
        PlayerPrefs.SetInt("has_offered", 0);

        // An unpaid purchase leaves the offer open to come again.
        TestScene.Play("tap AddGold", "wait 1.1", "tap Buy", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("has_offered", 0));
        Assert.True(offer.Dialog.activeSelf);

        // A tap lets the unpaid answer come before the test's approval, so Buy is pressed in code.
        offer.BuyPressed();
        IAPManager.ApprovePurchaseForTest(c_pid + "55gold.alt");
        TestScene.Play("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("has_offered", 0));
        Assert.False(offer.Dialog.activeSelf);
        Assert.Equal(55, SaveGame.gold);

        TestScene.Play("tap AddGold", "wait 1.1");
        Assert.False(offer.Dialog.activeSelf);
        Assert.Equal(c_pid + "vip_bronze", Shop.detailLabel.text);
    }

    [Fact]
    public void BackOnTheMapAfterAScoreOnTheReviewStageTheGameAsksOnceForAReview()
    {
        TestScene.Boot();
        List<ShowReviewUsMessage> asked = TestScene.Listen<ShowReviewUsMessage>();
        Action changeScene = Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap;
        changeScene();
        TestScene.Play("wait 1.1");
        Assert.Empty(asked);

        SaveGame.SetStageScore("stage_5", 100);
        changeScene();
        string prompt = TestScene.Play("wait 1.1", "look", "tap No");
        Assert.Contains("Title \"Enjoying the game?\"", prompt);
        Assert.Contains("Message \"Would you rate it in the store?\"", prompt);
        changeScene();
        TestScene.Play("wait 1.1");
        Assert.Single(asked);

        PlayerPrefs.SetInt("has_reviewed", 0);
        changeScene();
        Assert.Contains("OpenURL: market://details?id=com.fentaza.jfchain", TestScene.Play("wait 1.1", "tap Yes"));
        Assert.Equal(1, PlayerPrefs.GetInt("has_reviewed", 0));

        // A cold start is no return from a stage.
        TestScene.Boot(false, () => SaveGame.SetStageScore("stage_5", 100));
        asked = TestScene.Listen<ShowReviewUsMessage>();
        TestScene.Play("wait 1.1");
        Assert.Empty(asked);
    }
}
