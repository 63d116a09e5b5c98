using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury.Util;
using UnityEngine;
using Xunit;

public class SpecialStageTests
{
    [Fact]
    public void TheCooldownCountsFromTheLastPlayEvenOfAnEarlierRunAndAHalfFastForwardLeavesItRunning()
    {
        TestState.Fresh();
        var stage = SpecialStage.Get("challenge_0");
        stage.AddPlayCount();
        Assert.InRange(stage.RemainingCooldown, stage.Cooldown - 10, stage.Cooldown);
        stage.FastForwardCD(stage.Cooldown / 2);
        Assert.False(stage.Status);

        ObscuredPrefs.SetDouble("challenge_1_last", TimeUtil.CurrentUnix - SpecialStage.Get("challenge_1").Cooldown);
        Assert.True(SpecialStage.Get("challenge_1").Status);
        ObscuredPrefs.SetDouble("challenge_1_last", TimeUtil.CurrentUnix - SpecialStage.Get("challenge_1").Cooldown + 60);
        Assert.False(SpecialStage.Get("challenge_1").Status);
    }

    [Fact]
    public void OnlyAStageInsideItsValidityWindowIsValid()
    {
        TestState.Fresh();
        var now = (long) TimeUtil.CurrentUnix;
        Resources.Register("challenge_stage", new TextAsset("[" +
            Entry("ended", now - 7200, now - 3600) + "," +
            Entry("running", now - 3600, now + 3600) + "," +
            Entry("upcoming", now + 3600, now + 7200) + "]"));
        SpecialStage.Init();

        Assert.False(SpecialStage.Get("ended").IsValid);
        Assert.True(SpecialStage.Get("running").IsValid);
        Assert.InRange(SpecialStage.Get("running").RemainingTime, 3500, 3600);
        Assert.False(SpecialStage.Get("upcoming").IsValid);
    }

    private static string Entry(string id, long start, long end)
    {
        return string.Format(CultureInfo.InvariantCulture,
            "{{\"stage_id\": \"{0}\", \"name\": \"{0}\", \"leaderboard_id\": \"\", \"cooldown\": 60, " +
            "\"challenge_id\": \"\", \"validity_start\": {1}, \"validity_end\": {2}, \"validator\": \"\", " +
            "\"validator_param\": [], \"bundle_id\": null, \"tv_content\": [\"tv.transition\"], \"food_id\": \"food_0\", " +
            "\"spawn_id\": \"spawn_0\", \"mode\": \"NormalGameMode\", \"goal\": 1, \"goal_0\": 1, \"goal_1\": 2, \"goal_2\": 3}}",
            id, start, end);
    }
}
