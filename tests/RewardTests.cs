/*
 * Tests the reward types: daily login, lucky draw, star rewards and sequential grouped VIP
 * rewards. It checks each reward's Validity, its Claim result and the currencies credited to
 * SaveGame. Every fact starts from NewPlayer, and NextDay ages the saved last-claim time so that a
 * new day can be simulated without waiting.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class RewardTests
{
    private const RewardValidity Valid = RewardValidity.ValidToClaim;
    private const RewardValidity Invalid = RewardValidity.InvalidToClaim;
    private const RewardValidity Claimed = RewardValidity.AlreadyClaim;

    /// <summary>
    /// Clears state and then runs VIP.Init before Rewards.Init, so the rewards are built for a
    /// player with no saved progress.
    /// </summary>
    private static void NewPlayer()
    {
        TestState.Fresh();
        VIP.Init();
        Rewards.Init();
    }

    /// <summary>
    /// Subtracts 86400 from the saved last-claim value, which defaults to 0 if none is stored, so
    /// the reward sees the last claim as a day older.
    /// </summary>
    private static void NextDay(string lastClaimKey)
    {
        ObscuredPrefs.SetDouble(lastClaimKey, ObscuredPrefs.GetDouble(lastClaimKey, 0) - 86400);
    }

    [Fact]
    public void DailyLoginPaysOneADayInSequenceAndStartsAgainAfterTheLast()
    {
        NewPlayer();
        var daily = Rewards.DailyLogin;
        // At first only the first day can be claimed.
        Assert.Equal(new[] { Valid, Invalid }, daily.Take(2).Select(reward => reward.Validity));

        // Claiming a day that is not yet valid fails and pays nothing.
        Assert.False(daily[1].Claim(false));
        Assert.True(daily[0].Claim(true));
        // The first day, claimed with true, leaves 400 money.
        Assert.Equal(400, SaveGame.money);
        Assert.Equal(new[] { Claimed, Invalid }, daily.Take(2).Select(reward => reward.Validity));

        // Each later day is claimed one simulated day after the previous one.
        for (int i = 1; i < daily.Length; i++)
        {
            NextDay("daily_login_last_claim");
            Assert.True(daily[i].Claim(true));
        }
        // The last day's gold cannot be doubled.
        Assert.Equal(5, SaveGame.gold);
        Assert.All(daily, reward => Assert.Equal(Claimed, reward.Validity));

        // One day after the last claim, the cycle starts again: day 0 is valid and day 6 is not.
        NextDay("daily_login_last_claim");
        Assert.Equal(Valid, daily[0].Validity);
        Assert.Equal(Invalid, daily[6].Validity);
    }

    [Fact]
    public void LuckyDrawPaysOneDrawnRewardOnceADay()
    {
        NewPlayer();
        var luckyDraw = (RandomReward) Rewards.LuckyDraw;
        UnityEngine.Random.InitState(7);

        // All currencies start at zero, so the sum of all five equals the drawn reward's amount
        // only if that single reward was paid.
        Assert.True(luckyDraw.Claim(false));
        Assert.Contains(luckyDraw.ClaimedReward, luckyDraw.Rewards);
        Assert.Equal(luckyDraw.ClaimedReward.Amount,
            SaveGame.money + SaveGame.gold + SaveGame.OchaCount + SaveGame.HourglassCount + SaveGame.BotCount);
        Assert.Equal(Claimed, luckyDraw.Validity);
        // A second draw on the same day fails.
        Assert.False(luckyDraw.Claim(false));

        NextDay("lucky_draw_reward_last_claim");
        Assert.Equal(Valid, luckyDraw.Validity);
    }

    [Fact]
    public void StarRewardsPayOnceForTheStarsEarned()
    {
        NewPlayer();
        var rewards = Rewards.StarRewards["stage_0"];
        Assert.Equal(Invalid, rewards[0].Validity);

        // A score equal to Star2 makes the first two star rewards claimable and leaves the third
        // out of reach.
        SaveGame.SetStageScore("stage_0", (int) Stage.Get("stage_0").Star2);
        Assert.Equal(new[] { Valid, Valid, Invalid }, rewards.Select(reward => reward.Validity));
        Assert.True(rewards[0].Claim(false));
        Assert.False(rewards[0].Claim(false));
        // The first star reward pays 100 money and cannot be claimed twice.
        Assert.Equal(100, SaveGame.money);
        Assert.Equal(Claimed, rewards[0].Validity);
    }

    [Fact]
    public void SequentialGroupedRewardsPayInTurnWithTheTurnSaved()
    {
        NewPlayer();
        // Subscribing VIP 2 makes its reward claimable. The first claim pays 20 gold. After
        // Rewards.Init rebuilds the rewards, the amount shows 3, the next reward in turn, so the
        // turn was saved. The next day pays 3 bots.
        VIP.GetAll()[2].SetSubscribeStatus(true);
        Assert.Equal(20, Rewards.VIPRewards[2].Amount);
        Assert.True(Rewards.VIPRewards[2].Claim(false));
        Assert.Equal(20, SaveGame.gold);
        Rewards.Init();
        Assert.Equal(3, Rewards.VIPRewards[2].Amount);
        NextDay("vip_reward_gold_last_claim");
        Assert.True(Rewards.VIPRewards[2].Claim(false));
        Assert.Equal(3, SaveGame.BotCount);

        // Taking out the reward whose turn it is, the last one, gives the turn to the first.
        ObscuredPrefs.SetInt("two_index", 1);
        GroupedReward two = new GroupedReward("two", "", "", null, GroupedReward.GroupMode.Sequential, Rewards.VIPRewards[0], Rewards.VIPRewards[1]);
        two.RemoveReward(Rewards.VIPRewards[1]);
        // Once that reward is removed, the group's amount is the amount of its first reward.
        Assert.Equal(Rewards.VIPRewards[0].Amount, two.Amount);
    }
}
