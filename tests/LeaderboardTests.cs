/*
 * Tests the leaderboard viewer, the filtered-query helper and the random ID generator against the
 * fake Client server, and checks that the mock score board builder fills one row per rival from a
 * registered prefab. The constructor clears shared test state and the fake server, so leaderboards
 * and forced failures do not carry over between facts. Fetch results arrive on the next
 * PlayerLoop.Step and not during the call, so each fetch is followed by a step before any
 * assertion.
 */
using System;
using System.Collections.Generic;
using CustomScoreBoard;
using GameUp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so this reset runs before each one.
    /// </summary>
    public LeaderboardTests()
    {
        TestState.Fresh();
        Client.ResetServer();
    }

    [Fact]
    public void TheViewerListsTheStageLeaderboardsByStageNumberAndKeepsThemWhenAFetchFails()
    {
        // The three boards are added out of order, and lb_weekly has no stage id. The expected
        // text keeps only the two stage boards, with stage_2 before stage_10. That means the sort
        // is by stage number: a plain string compare would put "stage_10" first, because '1' sorts
        // before '2'.
        Client.AddLeaderboard("lb_stage_10", "stage_10");
        Client.AddLeaderboard("lb_weekly", "weekly_1");
        Client.AddLeaderboard("lb_stage_2", "stage_2");
        LeaderboardViewer viewer = new GameObject("LeaderboardViewer").AddComponent<LeaderboardViewer>();
        int changes = 0;
        viewer.OnDataChanged += delegate { changes++; };

        viewer.GetLeaderboards();
        // copyArea is still null straight after the call because the response is only delivered by
        // the step.
        Assert.Null(viewer.copyArea);
        PlayerLoop.Step();
        Assert.Equal("lb_stage_2\nlb_stage_10", viewer.copyArea);
        Assert.Equal(1, changes);

        // After the server starts failing with 503, a second fetch leaves copyArea and the change
        // count as they were. The earlier list survives and OnDataChanged does not fire for a
        // failed fetch.
        Client.FailRequests(503, "Service Unavailable");
        viewer.GetLeaderboards();
        PlayerLoop.Step();
        Assert.Equal("lb_stage_2\nlb_stage_10", viewer.copyArea);
        Assert.Equal(1, changes);

        // The filtered request is built but never sent, so neither callback runs.
        LeaderboardUtils.GetFilteredLeaderboard("lb_stage_2", "country", new List<string> { "id", "jp" }, 10, 0, true,
            delegate { changes++; }, delegate { changes++; });
        PlayerLoop.Step();
        Assert.Equal(1, changes);

        // IDs must be 32 to 127 characters long and use only lowercase letters and digits.
        string id = LeaderboardUtils.GenerateRandomID();
        Assert.InRange(id.Length, 32, 127);
        Assert.Matches("^[a-z0-9]+$", id);
    }

    [Fact]
    public void TheMockBuilderMakesARowPerRivalAndSortsItsModelsByScore()
    {
        // The prefab is registered under the name ScoreBoardItem and given a view whose photo,
        // name, score, position and highlight fields point at child objects, so the builder's
        // clones have somewhere to write.
        GameObject prefab = new GameObject("ScoreBoardItem");
        Resources.Register("ScoreBoardItem", prefab);
        ScoreBoardItemView view = prefab.AddComponent<ScoreBoardItemView>();
        view._Photo = NewChild<Image>(prefab, "Photo");
        view._Name = NewChild<Text>(prefab, "Name");
        view.Score = NewChild<Text>(prefab, "Score");
        view.positionText = NewChild<Text>(prefab, "Position");
        view.playerBG = NewChild<Image>(prefab, "PlayerBG").gameObject;
        IStage stage = Stage.Get("stage_0");

        // rows is checked with no step in between, so the builder must call the callback before
        // ConstructScoreBoardData returns.
        MockScoreBoardBuilder builder = new MockScoreBoardBuilder();
        builder.PrepareForNewConstruct();
        List<GameObject> rows = null;
        builder.ConstructScoreBoardData(stage, prefab, delegate(List<GameObject> built) { rows = built; });

        // One row per name, eleven in all, in this fixed order.
        string[] names = { "Kelan", "Maro", "Tessa", "Rudo", "Venna", "Oskar", "Lumi", "Pera", "Zadie", "Corvin", "Nela" };
        Assert.Equal(names.Length, rows.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            ScoreBoardItemView row = rows[i].GetComponent<ScoreBoardItemView>();
            Assert.Equal(names[i], row._Name.text);
            Assert.Equal(row.PlayerModel.Score.ToString(), row.Score.text);
            // Each mock score falls between the stage's Star1 minus 50 and Star3 minus 10.
            Assert.InRange(row.PlayerModel.Score, (int)stage.Star1 - 50, (int)stage.Star3 - 10);
            // Photos follow the row index in two digits: row 0 gets photo_chara00 and row 10 gets
            // photo_chara10.
            Assert.Equal("photo_chara" + i.ToString("00"), row._Photo.sprite.name);
            // The player highlight stays off in every mock row.
            Assert.False(row.playerBG.activeSelf);
        }
        // Rows come in name order, but GetData returns models in ascending score order, so the two
        // lists need not line up index by index.
        List<IPlayerModel> models = builder.GetData();
        for (int i = 1; i < models.Count; i++)
        {
            Assert.True(models[i - 1].Score <= models[i].Score);
        }
    }

    /// <summary>
    /// Adds a child object with a component of type T under parent and returns that component.
    /// </summary>
    private static T NewChild<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child.AddComponent<T>();
    }
}
