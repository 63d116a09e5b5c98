/*
 * Exercises special stages end to end: the dialog's stage and reward tabs, the Play gate of
 * cooldown and stamina, reward objects built from result data, and an extra validator that needs
 * another package installed. The UI tests boot the whole scene with TestScene.Boot, drive it with
 * typed commands, and read both the "look" dump and the live SpecialStageUI. The data tests only
 * reset state with TestState.Fresh. Every test starts from a new save folder, so the scores, money
 * and stamina set here stay within that test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class SpecialStageUITests
{
    /// <summary>
    /// Searches the loaded scene on every access, so it returns whichever dialog instance exists
    /// after the preceding commands.
    /// </summary>
    private static SpecialStageUI Window
    {
        get { return Object.FindObjectOfType<SpecialStageUI>(); }
    }

    [Fact]
    public void TheDialogListsStagesAndRewardsAndItsBadgeFollowsTheClaimableRewards()
    {
        TestScene.Boot(true);
        // Reaching Star3 on challenge_0 is what makes its rewards claimable later in this test.
        // The score is stored as an int, hence the cast.
        SaveGame.SetStageScore("challenge_0", (int) SpecialStage.Get("challenge_0").Star3);
        string look = TestScene.Play("tap SpecialStages", "wait 0.1", "look");
        // The patterns follow the dump layout: stage id, name, remaining time as days and h:m:s,
        // then a button. challenge_1 shows an action button in place of Play because its validator
        // fails on a fresh save.
        Assert.Matches("challenge_0\\s+Name \"Rush Hour\"\\s+Time \"\\d+d \\d\\d:\\d\\d:\\d\\d\"\\s+Play \\[button\\]", look);
        Assert.Matches("challenge_1\\s+Name \"Perfect Service\"\\s+Time \"[^\"]+\"\\s+Action \\[button\\] \"Install Partner Game\"", look);
        Assert.DoesNotContain("Empty", look);
        Assert.DoesNotContain("RewardBadge", look);

        TestScene.Play("tap RewardsTab", "wait 0.1");
        // On the rewards tab the stage window is hidden and the counter shows the two rewards
        // earned by the Star3 score. Claiming one pays 500 money and drops the count to 1. Its
        // Claim button stays on screen but is no longer interactable.
        Assert.False(Window.SpecialStageWindow.activeSelf);
        Assert.Equal("2", Window.rewardNotificationCounter.text);
        TestScene.Play("tap special_reward_challenge_0_1/Claim");
        Assert.Equal(500, SaveGame.money);
        Assert.Equal("1", Window.rewardNotificationCounter.text);
        Assert.False(Window.SpecialRewardRoot.Find("special_reward_challenge_0_1/Claim").GetComponent<UnityEngine.UI.Button>().interactable);

        // Going back to the stages tab swaps the two windows again.
        TestScene.Play("tap StagesTab");
        Assert.True(Window.SpecialStageWindow.activeSelf);
        Assert.False(Window.SpecialRewardWindow.activeSelf);
    }

    [Fact]
    public void PlayRefusesDuringTheCooldownOrWithoutStaminaElsePlaysTheStageWhoseEndStampsTheCooldown()
    {
        TestScene.Boot(true);
        List<NotEnoughStaminaMessage> noStamina = TestScene.Listen<NotEnoughStaminaMessage>();
        List<PrepareSceneChangeMessage> sceneChanges = TestScene.Listen<PrepareSceneChangeMessage>();
        SpecialStage stage = SpecialStage.Get("challenge_0");
        // A recorded play puts the stage into its cooldown, so the first tap is refused with the
        // cooling-down pop-up.
        stage.AddPlayCount();

        string refused = TestScene.Play("tap SpecialStages", "wait 0.1", "tap challenge_0/Play", "wait 0.1", "look");
        Assert.Contains("PopUpMessage \"This challenge is cooling down. Come back later!\"", refused);

        // With the cooldown cleared but stamina emptied, the refusal moves to the stamina check,
        // which publishes exactly one NotEnoughStaminaMessage.
        stage.FastForwardCD();
        SaveGame.UseStamina(SaveGame.stamina);
        TestScene.Play("tap challenge_0/Play", "wait 0.1");
        Assert.Single(noStamina);

        // One stamina point is enough. The tap then causes a single scene change for challenge_0,
        // and a NormalGameMode is running after the three-second wait.
        SaveGame.AddStamina(1);
        TestScene.Play("tap challenge_0/Play", "wait 3");
        Assert.Equal("challenge_0", Assert.Single(sceneChanges).stageID);
        Assert.IsType<NormalGameMode>(Mercury.MercuryGame.Instance.ActiveGameMode);

        // The instant-win cheat records the Star3 score and a second play. Status turns false
        // again, so finishing the stage restarts its cooldown.
        TestScene.Play("tap Cheats", "tap CheatInstantWin", "wait 1");
        Assert.Equal(stage.Star3, stage.Score);
        Assert.Equal(2, stage.PlayCount);
        Assert.False(stage.Status);
    }

    [Fact]
    public void ResultRewardsAreBuiltFromTheirDataByTypeAndValidator()
    {
        // No scene is loaded here. Fresh loads the data, and SpecialStageResult.Init runs before
        // any Result is read.
        TestState.Fresh();
        SpecialStageResult.Init();
        SpecialStageResult result = SpecialStage.Get("challenge_0").Result;
        Assert.True(result.IsAvailable);

        IReward reward = result.Rewards[0].GetRewardObject();
        Assert.IsType<GoldReward>(reward);
        // Claim(false) on challenge_0's first reward puts 2 gold into the fresh save.
        // challenge_1's first reward yields a MoneyReward instead, so the reward type comes from
        // each reward's data.
        Assert.True(reward.Claim(false));
        Assert.Equal(2, SaveGame.gold);
        // A new object of the same reward shares its once-only claim.
        Assert.Equal(RewardValidity.AlreadyClaim, result.Rewards[0].GetRewardObject().Validity);
        Assert.IsType<MoneyReward>(SpecialStage.Get("challenge_1").Result.Rewards[0].GetRewardObject());
    }

    [Fact]
    public void PackageValidatorSendsThePlayerToTheStoreUntilThePackageIsInstalled()
    {
        TestState.Fresh();
        // The validator stays invalid until the package is installed, and its action opens the
        // store page, as the captured log shows. The finally block uninstalls the package so later
        // tests start without it.
        IStageValidator validator = SpecialStage.Get("challenge_1").AdditionalValidator;
        Assert.Equal("Install Partner Game", validator.ActionLabel);
        Assert.False(validator.CheckValidity());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.partnergame", TestScene.Log(validator.PerformRequiredAction));
        AndroidJavaObject.InstallPackage("com.example.partnergame");
        try
        {
            Assert.True(validator.CheckValidity());
        }
        finally
        {
            AndroidJavaObject.UninstallPackage("com.example.partnergame");
        }
    }
}
