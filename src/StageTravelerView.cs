/*
 * Places traveler GameObjects from the builders onto the stage map. Each player's Score is treated
 * as a WorldMapID, and the object is moved under targetParent to that stage item's position.
 * Objects with no matching stage are left untouched and are not returned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageTravelerView : MonoBehaviour, CustomScoreBoard.IScoreBoardView
{
    public StageSelectManager stageManager;
    public List<StageTravelerItem> travelers;
    public Transform targetParent;

    public List<CustomScoreBoard.IScoreBoardItem> ShowView(List<GameObject> playerModels)
    {
        List<CustomScoreBoard.IScoreBoardItem> retList = new List<CustomScoreBoard.IScoreBoardItem>();

        if (travelers == null)
        {
            travelers = new List<StageTravelerItem>();
        }
        // Travelers that a rebuild replaced are gone.
        travelers.RemoveAll(traveler => traveler == null);

        // Forces layout so stage item positions are current before they are copied.
        Canvas.ForceUpdateCanvases();

        foreach (var playerModelObj in playerModels)
        {
            var playerModel = playerModelObj.GetSafeInterface<CustomScoreBoard.IScoreBoardItem>().PlayerModel;
            // Example: Score 12 becomes "12", which matches the item with WorldMapID "12".
            var position = GetStageItemPosition(playerModel.Score.ToString());

            // Vector3.zero means no match, so a stage item sitting exactly at the origin would
            // also be skipped.
            if (position != Vector3.zero)
            {
                playerModelObj.transform.SetParent(targetParent);
                playerModelObj.transform.position = position;

                var playerItem = playerModelObj.GetComponent<StageTravelerItem>();
                playerItem.SetData(playerModel, new Vector2(0, 0), playerModel.Score.ToString());
                travelers.Add(playerItem);
                retList.Add(playerItem);
            }
        }

        return retList;
    }

    Vector3 GetStageItemPosition(string scoreBoardID)
    {
        Vector3 pos = Vector3.zero;

        foreach (var t in stageManager.stageItems)
        {
            if (string.Equals(t.WorldMapID, scoreBoardID))
            {
                pos = t.transform.position;
                break;
            }
        }
        return pos;
    }

    /// <summary>
    /// Falls back to this view's own transform when no stage item matches.
    /// </summary>
    Transform GetParent(string scoreBoardID)
    {
        Transform parent = this.transform;

        foreach (var t in stageManager.stageItems)
        {
            if (string.Equals(t.WorldMapID, scoreBoardID))
            {
                parent = t.transform;
                break;
            }
        }
        return parent;
    }

    public void RefreshPhoto()
    {

    }
}
