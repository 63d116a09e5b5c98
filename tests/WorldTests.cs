/*
 * Tests world unlocking, buying, help gathering and bonus upgrades. Each test starts from
 * TestState.Fresh() and changes state through World and SaveGame. Several tests then call
 * SaveGame.Load() to check that the result was written to the save file and reads back the same.
 */
using System.IO;
using System.Text.Json.Nodes;
using Mercury.Util;
using Xunit;

public class WorldTests
{
    [Fact]
    public void StatusNeedsNoTimerWithoutWaitAndFollowsTheSavedTimerOtherwise()
    {
        var folder = TestState.Fresh();
        Assert.True(World.Get("world_0").Status);

        var world = World.Get("world_1");
        Assert.False(world.Status);
        world.StartUnlock();

        var path = Path.Combine(folder, "savegame.json");
        var save = JsonNode.Parse(File.ReadAllText(path));
        // Backdating the saved timestamp by 14401 seconds makes the reloaded world count as
        // unlocked.
        save["worldTimestamps"]["world_1"] = TimeUtil.CurrentUnix - 14401;
        File.WriteAllText(path, save.ToJsonString());
        SaveGame.Load();

        Assert.True(world.Status);
        Assert.True(SaveGame.GetWorldStatus("world_1"));
    }

    [Fact]
    public void BuyNeedsThePreviousStageClearedAndSpendsBothCurrenciesOrNeither()
    {
        TestState.Fresh();
        var world = World.Get("world_1");
        SaveGame.gold = 100;
        SaveGame.money = 100000;
        Assert.False(world.CanUnlock);
        Assert.False(world.Buy());

        SaveGame.SetStageScore("stage_4", 1);
        Assert.True(world.CanUnlock);

        SaveGame.gold = world.GoldPrice;
        // Gold is exact but money is one short, so Buy must fail without spending either currency.
        SaveGame.money = world.Price - 1;
        Assert.False(world.Buy());

        Assert.Equal(world.GoldPrice, SaveGame.gold);
        Assert.Equal(world.Price - 1, SaveGame.money);
        Assert.False(world.Status);

        // With five money to spare, a successful Buy leaves 0 gold and 5 money after reload.
        SaveGame.money = world.Price + 5;
        Assert.True(world.Buy());
        SaveGame.Load();
        Assert.True(world.Status);
        Assert.Equal(0, SaveGame.gold);
        Assert.Equal(5, SaveGame.money);
        Assert.False(world.Buy());
    }

    [Fact]
    public void AddHelpUnlocksAtHelpRequiredAndOpenAnswersTrueOnce()
    {
        TestState.Fresh();
        var world = World.Get("world_1");
        Assert.False(world.Open());

        // The first HelpRequired minus one calls return false, and only the last call unlocks the
        // world.
        for (int i = 1; i < world.HelpRequired; i++)
        {
            Assert.False(world.AddHelp());
        }
        Assert.True(world.AddHelp());
        Assert.True(world.Status);
        Assert.Equal(world.HelpRequired, world.CurrentHelp);

        // Open returns true only on its first call after the world unlocks.
        Assert.True(world.Open());
        Assert.False(world.Open());
    }

    [Fact]
    public void UpgradeSpendsBothCurrenciesSavesTheLevelAndRefusesAtMax()
    {
        TestState.Fresh();
        var upgrade = World.Get("world_0").GetBonusUpgrade();
        Assert.Equal("Customers tip 0% more. Next level: 5%.", upgrade.UpgradeDescription);
        Assert.False(upgrade.Upgrade());

        SaveGame.money = 10000;
        SaveGame.gold = 10;
        for (int level = 0; level < upgrade.MaxUpgradeLevel; level++)
        {
            Assert.True(upgrade.Upgrade());
        }
        // At the maximum level both prices read 0, and Upgrade refuses even with funds left.
        Assert.Equal(0, upgrade.UpgradePrice);
        Assert.Equal(0, upgrade.UpgradePriceGold);
        Assert.False(upgrade.Upgrade());
        // Three levels cost 500, 1500 and 3000 money and 5 gold in total.
        Assert.Equal(10000 - 500 - 1500 - 3000, SaveGame.money);
        Assert.Equal(10 - 5, SaveGame.gold);
        Assert.Equal(15, upgrade.Value);

        SaveGame.Load();
        // Re-creating the worlds after Load shows that level 3 is read back from the save.
        World.Init();
        Assert.Equal(3, World.Get("world_0").GetBonusUpgrade().UpgradeLevel);
    }
}
