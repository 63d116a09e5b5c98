using CodeStage.AntiCheat.ObscuredTypes;
using Fentaza.IAP;
using UnityEngine;
using Xunit;

public class ShopTests
{
    private static void NewPlayer()
    {
        TestState.Fresh();
        IapItem.Init();
        VIP.Init();
        Rewards.Init();
        new GameObject("iap").AddComponent<IAPHandler>();
    }

    [Fact]
    public void PaidPurchasesCreditByTagAndCountRepeats()
    {
        NewPlayer();
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.10gold");
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.10gold");
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.5000money");
        Assert.Equal(20, SaveGame.gold);
        Assert.Equal(5000, SaveGame.money);
        Assert.Equal(2, ES2.Load<int>("GoldBuyRepeatCount"));
        Assert.Equal(1, ES2.Load<int>("MoneyBuyRepeatCount"));
        Assert.False(ObscuredPrefs.GetBool("firstBuyer", true));

        // The superpack pays its fixed amounts whatever its data says.
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.superpack");
        Assert.Equal(3020, SaveGame.gold);
        Assert.Equal(3005000, SaveGame.money);

        // A VIP subscription makes its daily rewards claimable.
        Assert.Equal(RewardValidity.InvalidToClaim, Rewards.VIPRewards[1].Validity);
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.vip_silver2");
        Assert.True(VIP.GetAll()[1].IsSubscribed);
        Assert.False(VIP.GetAll()[0].IsSubscribed);
        Assert.Equal(RewardValidity.ValidToClaim, Rewards.VIPRewards[1].Validity);
        Assert.Equal(3020, SaveGame.gold);
    }
}
