/*
 * Checks regular stage data after a fresh load: a stage unlocks once the previous stage has a
 * score, stars are counted from the goal scores, stages link to their previous and next stage
 * across world borders, and stages can be grouped by world.
 */
using System.Linq;
using Xunit;

public class StageTests
{
    [Fact]
    public void StatusNeedsAScoreOnThePreviousStageAndStarsFollowTheGoals()
    {
        TestState.Fresh();
        var first = Stage.Get("stage_0");
        var second = Stage.Get("stage_1");
        Assert.True(first.Status);
        Assert.False(second.Status);
        Assert.Equal(0, first.TotalStar);

        // A score of exactly Star2 on stage_0 opens stage_1 and counts as two stars. Raising it to
        // Star3 counts as three.
        SaveGame.SetStageScore("stage_0", (int) first.Star2);
        Assert.True(second.Status);
        Assert.Equal(2, first.TotalStar);
        SaveGame.SetStageScore("stage_0", (int) first.Star3);
        Assert.Equal(3, first.TotalStar);
    }

    [Fact]
    public void StagesChainAcrossWorldsAndGroupByWorld()
    {
        TestState.Fresh();
        Assert.Null(Stage.Get("stage_0").PrevStage);
        // stage_4 and stage_5 are linked in both directions even though world_1 begins at stage_5,
        // so the chain runs straight across worlds.
        Assert.Same(Stage.Get("stage_5"), Stage.Get("stage_4").NextStage);
        Assert.Same(Stage.Get("stage_4"), Stage.Get("stage_5").PrevStage);
        Assert.Null(Stage.Get("stage_14").NextStage);

        var ids = Stage.GetByWorldId("world_1").Select(stage => stage.Id).OrderBy(id => id);
        Assert.Equal(new[] { "stage_5", "stage_6", "stage_7", "stage_8", "stage_9" }, ids);
    }
}
