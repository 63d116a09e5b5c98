/*
 * Listens for StageSelectedMessage and remembers the selected stage id. It opens the confirmation
 * UI group only when that stage's world has Status set and IsOpened.
 */
using Mercury.Event;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelectUImanager : MonoBehaviour
{
    public Dictionary<BaseUIItem, Mercury.Event.BaseMessage> UIItems;

    public GameObject StartPlayUIGroup;

    public ConfirmationDialogUIGroup UIGroup;

    string m_currentStageId;
    public string CurrentStageId { get { return m_currentStageId; } }
    // Use this for initialization
    void Start()
    {
        Messenger.Instance.Subscribe<StageSelectedMessage>(OnStageSelected);
    }

    bool OnStageSelected(BaseMessage data)
    {
        StageSelectedMessage specificData = (StageSelectedMessage)data;

        string worldId = Stage.Get(specificData.stageId).World.Id;
        World woldInfo = World.Get(worldId);

        Stage currentStage = Stage.Get(specificData.stageId);

        // The id is stored even when the world check fails and the dialog stays closed.
        m_currentStageId = (specificData).stageId;
        if (woldInfo.Status && woldInfo.IsOpened)
        {
            UIGroup.Activate();
        }

        return false;
    }

    private void OnDestroy()
    {
        // The messenger singleton may already be gone during teardown, hence the check.
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<StageSelectedMessage>(OnStageSelected);
        }
    }
}
