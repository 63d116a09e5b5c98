/*
 * Builds up to three made-up scoreboard entries, one per name. Each entry sits one stage further
 * past the latest stage, and the entries stop before the stage count is reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CustomScoreBoard;

/// <summary>
/// Invented travelers on the stages right after SaveGame.latestStage.
/// </summary>
public class DummyTravelerBuilder : IScoreBoardBuilder
{
    private static readonly string[] s_names = { "Kelan", "Maro", "Tessa" };

    public void PrepareForNewConstruct()
    {
    }

    public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete)
    {
        var travelers = new List<GameObject>();
        int stageCount = Stage.GetAll().Length;
        // For example, with 10 stages and latestStage 8 only entry 0 is made, at stage 9. With
        // latestStage 9 the callback gets an empty list.
        for (int i = 0; i < s_names.Length && SaveGame.latestStage + 1 + i < stageCount; i++)
        {
            // The photo key follows the entry index, so each name gets its own picture.
            string photo = "photo_chara0" + i;
            var model = new MockScoreBoardPlayerModel("dummy_" + i, SaveGame.latestStage + 1 + i, s_names[i], photo);

            GameObject traveler = UnityEngine.Object.Instantiate(prefab);
            IScoreBoardItem item = traveler.GetSafeInterface<IScoreBoardItem>();
            item.SetData(model);
            item.PlayerPhoto.sprite = Resources.Load<Sprite>("DummyPlayer/Image/photo/" + photo);
            travelers.Add(traveler);
        }

        // The callback runs at once, before this method returns.
        onConstructComplete(travelers);
    }
}
