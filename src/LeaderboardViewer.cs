/*
 * Fetches leaderboards from LeaderboardUtils by passing the "stage_" string, pairs each result's
 * name with its leaderboard id, and shows the pairs in the inspector with a copyable id list. The
 * fetch finishes in a callback. The list and copy area are only inspected once a fetch succeeds,
 * because InspectThis reads isFetchLeaderboard.
 */
using System;
using System.Collections.Generic;
using AdvancedInspector;
using UnityEngine;

public class LeaderboardViewer : MonoBehaviour, IDataChanged
{
    [Serializable]
    public class StageAndLeaderboard
    {
        private string stageId;
        [Inspect]
        [Descriptor("GetDescription")]
        public string leaderboardId;

        public string StageId
        {
            get => stageId;
            set => stageId = value;
        }

        /// <summary>
        /// Labels each inspector entry with its stage id, which is filled from the leaderboard's
        /// Name.
        /// </summary>
        private Description GetDescription()
        {
            return new Description(StageId);
        }
    }

    [ReadOnly("IsReadOnly")]
    [Expandable(Expanded = true)]
    [Collection]
    [Inspect("InspectThis")]
    private List<StageAndLeaderboard> stageLeaderboards;

    [Inspect("InspectThis")]
    [TextField(TextFieldType.Area)]
    public string copyArea;

    private bool isFetchLeaderboard;

    public event GenericEventHandler OnDataChanged;

    public void DataChanged()
    {
    }

    private bool InspectThis()
    {
        return isFetchLeaderboard;
    }

    [Inspect]
    [Help("GetHelp")]
    [ReadOnly("IsReadOnly")]
    public void GetLeaderboards()
    {
        // The list is replaced before the request, so a failed fetch leaves it empty.
        stageLeaderboards = new List<StageAndLeaderboard>();
        LeaderboardUtils.GetAllLeaderboards("stage_", delegate(List<GameUp.Leaderboard> leaderboards)
        {
            if (leaderboards == null)
            {
                // A null result means the fetch failed, so the list and copy area stay hidden.
                isFetchLeaderboard = false;
            }
            else
            {
                foreach (GameUp.Leaderboard leaderboard in leaderboards)
                {
                    StageAndLeaderboard item = new StageAndLeaderboard
                    {
                        StageId = leaderboard.Name,
                        leaderboardId = leaderboard.LeaderboardId
                    };
                    stageLeaderboards.Add(item);
                }
                copyArea = ListToString(stageLeaderboards);
                isFetchLeaderboard = true;
                // Raised only after the list and copy text are filled, so listeners see the
                // finished data.
                if (OnDataChanged != null)
                {
                    OnDataChanged();
                }
            }
        });
    }

    /// <summary>
    /// Joins ids with newlines and adds none after the last one: ids "a" and "b" give "a\nb", and
    /// an empty list gives an empty string.
    /// </summary>
    private string ListToString(List<StageAndLeaderboard> list)
    {
        string text = string.Empty;
        for (int i = 0; i < list.Count; i++)
        {
            text += list[i].leaderboardId;
            if (i != list.Count - 1)
            {
                text += "\n";
            }
        }
        return text;
    }
}
