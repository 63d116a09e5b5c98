using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SpecialStageUITests
{
    private static string Log(Action action)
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

    [Fact]
    public void ResultRewardsAreBuiltFromTheirDataByTypeAndValidator()
    {
        TestState.Fresh();
        SpecialStageResult.Init();
        SpecialStageResult result = SpecialStage.Get("challenge_0").Result;
        Assert.True(result.IsAvailable);

        IReward reward = result.Rewards[0].GetRewardObject();
        Assert.IsType<GoldReward>(reward);
        Assert.Equal("challenge_0_result", reward.Id);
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
        IStageValidator validator = SpecialStage.Get("challenge_1").AdditionalValidator;
        Assert.Equal("Install KadoSaku", validator.ActionLabel);
        // The editor's checker finds no app installed.
        Assert.False(validator.CheckValidity());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.fentaza.kadosaku", Log(validator.PerformRequiredAction));

        AndroidPackageChecker android = new AndroidPackageChecker();
        Assert.False(android.isPackageInstalled("com.fentaza.kadosaku", ""));
        AndroidJavaObject.InstallPackage("com.fentaza.kadosaku");
        try
        {
            Assert.True(android.isPackageInstalled("com.fentaza.kadosaku", ""));
        }
        finally
        {
            AndroidJavaObject.UninstallPackage("com.fentaza.kadosaku");
        }
    }
}
