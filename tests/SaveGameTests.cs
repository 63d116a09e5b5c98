using System.IO;
using System.Text.Json.Nodes;
using Mercury.Util;
using Xunit;

public class SaveGameTests
{
    [Fact]
    public void StaminaIsUsedDownToZeroAndComesBackOnePointPerIntervalFromTheSavedTime()
    {
        var folder = TestState.Fresh();
        Assert.Equal(SaveGame.maxStamina, SaveGame.stamina);
        Assert.Equal(0f, SaveGame.staminaRegenTime);

        SaveGame.UseStamina(2);
        Assert.Equal(SaveGame.maxStamina - 2, SaveGame.stamina);
        Assert.InRange(SaveGame.staminaRegenTime, 590f, 600f);
        SaveGame.UseStamina(SaveGame.maxStamina);
        Assert.Equal(0, SaveGame.stamina);

        // The countdown started 1.5 intervals ago in the save of an earlier run.
        var path = Path.Combine(folder, "savegame.json");
        var save = JsonNode.Parse(File.ReadAllText(path));
        save["staminaTimestamp"] = TimeUtil.CurrentUnix - 900;
        File.WriteAllText(path, save.ToJsonString());
        SaveGame.Load();
        Assert.Equal(1, SaveGame.stamina);
        Assert.InRange(SaveGame.staminaRegenTime, 290f, 300f);

        SaveGame.AddStamina(SaveGame.maxStamina);
        Assert.Equal(SaveGame.maxStamina + 1, SaveGame.stamina);
        Assert.Equal(0f, SaveGame.staminaRegenTime);
    }

    [Fact]
    public void AutoSaveWritesEachChangeAndTheBestScoreIsKept()
    {
        TestState.Fresh();
        SaveGame.money = 300;
        SaveGame.SetStageScore("stage_0", 250);
        SaveGame.SetStageScore("stage_0", 120);
        SaveGame.AddStagePlayCount("stage_0", 1);

        SaveGame.autoSave = false;
        SaveGame.gold = 7;
        SaveGame.Load();
        Assert.Equal(300, SaveGame.money);
        Assert.Equal(250, SaveGame.GetStageScore("stage_0"));
        Assert.Equal(1, SaveGame.GetStagePlayCount("stage_0"));
        Assert.Equal(0, SaveGame.gold);

        SaveGame.gold = 7;
        SaveGame.Save();
        SaveGame.Load();
        Assert.Equal(7, SaveGame.gold);

        SaveGame.Reset();
        SaveGame.Load();
        Assert.Equal(0, SaveGame.money);
        Assert.Equal(0, SaveGame.GetStageScore("stage_0"));
    }
}
