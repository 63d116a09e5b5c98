/*
 * Collects stage items from StagesHolders and fills in each item's data. The current-stage marker
 * is moved to the item whose stage matches SaveGame.latestStage. It is shown or hidden with world
 * map and main menu events. Other components find items through stageItems by WorldMapID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StageSelectManager : MonoBehaviour
{
    public List<StageSelectItem> stageItems;
    public GameObject TextPrefab;
    public GameObject TextsParent;

    public Transform currentStageMarker;
    public Image currentStageMarkerImage;

    void OnEnable()
    {
        UIEvent.EnterWorldMapE += ShowMarker;
        UIEvent.EnterMainMenuE += HideMarker;
    }

    void OnDisable()
    {
        UIEvent.EnterWorldMapE -= ShowMarker;
        UIEvent.EnterMainMenuE -= HideMarker;
    }

    void ShowMarker()
    {
        currentStageMarkerImage.color = Color.white;
    }

    void HideMarker()
    {
        currentStageMarkerImage.color = new Color(0, 0, 0, 0);
    }

    public void Init(List<StagesHolder> holderList)
    {
        InitItems(holderList);
        SetData();
        // The order matters: labels need the DisplayID set by SetData, and SetLockStatus writes
        // into the labels placed here through each item's text.
        PlaceStageText();
        SetLockStatus();
    }

    void InitItems(List<StagesHolder> holderList)
    {
        // Replaced on every call, so items from a previous Init are dropped.
        stageItems = new List<StageSelectItem>();

        foreach(var holder in holderList)
        {
            holder.InitStageList();

            for (int i = 0; i < holder.stageList.Count; i++)
            {
                stageItems.Add(holder.stageList[i]);
            }
        }
    }

    void SetData()
    {
        foreach(StageSelectItem item in stageItems)
        {
            Stage stage = Stage.Get(item.StageID);

            // Example: "stage_3 (1)" splits into "stage", "3 " and "1)". int.Parse accepts the
            // trailing space, so the display id is 4. A name with no underscore or no number after
            // it throws.
            char[] charSplit = new char[] { '_', '(' };
            string[] arrayID = (item.StageID).Split(charSplit);

            int displayID = int.Parse(arrayID[1]) + 1;
            string worldMapID = (stage.WorldMapId).ToString();

            item.SetData(displayID, worldMapID);
        }
    }

    void PlaceStageText()
    {
        // Forces layout first so item positions are current before labels copy them.
        Canvas.ForceUpdateCanvases();

        foreach(StageSelectItem item in stageItems)
        {

            var newText = Instantiate(TextPrefab);
            var newTextLabel = newText.GetComponent<Text>();
            newTextLabel.text = item.DisplayID.ToString();

            // SetParent keeps the world position, and the next line sets the label exactly onto
            // the item.
            newText.transform.SetParent(TextsParent.transform);
            newText.transform.position = item.transform.position;

            item.SetText(newTextLabel);
        }
    }

    void SetLockStatus()
    {
        foreach (StageSelectItem item in stageItems)
        {
            Stage currentStage = Stage.Get(item.StageID);
            World currentWorld = currentStage.World;

            // A stage shows its stars only when its world is open or can be unlocked and the
            // stage's own Status is set. Every other case locks it with no buy option.
            if (!currentWorld.Status && !currentWorld.CanUnlock)
            {
                item.LockStage(false);
            }
            else if (currentStage.Status)
            {
                item.UnlockStage(currentStage.TotalStar);
            }
            else
            {
                item.LockStage(false);
            }

            if (currentStage.WorldMapId == SaveGame.latestStage)
            {
                currentStageMarker.position = item.transform.position;
            }
        }
    }

    /// <summary>
    /// Returns the first item with this WorldMapID. If none matches, it logs an error and returns
    /// null.
    /// </summary>
    public RectTransform GetStageTransform(string worldMapID)
    {
        RectTransform trans = null;

        foreach (var item in stageItems)
        {
            if (item.WorldMapID == worldMapID)
            {
                trans = item.GetComponent<RectTransform>();

                Debug.Log("Return position : " + trans.ToString(), item.gameObject);

                break;
            }
        }

        if (trans == null)
        {
            Debug.LogError("Stage not found");
        }

        return trans;
    }
}
