/*
 * Places the local player's traveler marker on the world map and tweens it between stage items. On
 * Start it moves to the stage item whose WorldMapID matches SaveGame.latestStage. When the static
 * changingPosition flag is set, it goes to that stage's previous stage instead. A
 * ChangeTravelerPositionE event then animates it from the given stage's item to its next stage's
 * item. Every position comes from a WorldMapID string match in stageManager.stageItems, so those
 * items must already be built. A CanvasGroup alpha shows or hides the marker with world map and
 * main menu events.
 */
using System.Linq;
using DaikonForge.Tween;
using UniRx;
using UnityEngine;

[RequireComponent(typeof(StageTravelerItem))]
public class PlayerTravelerController : MonoBehaviour
{
    StageTravelerItem stageTraveler;
    IPlayerProfile playerProfile;

    CanvasGroup canvasGroup;

    public StageSelectManager stageManager;

    /// <summary>
    /// Static, so it is shared by every instance. Start reads it to pick the starting stage, and a
    /// position change with isChanged set clears it.
    /// </summary>
    public static bool changingPosition;

    void OnEnable()
    {
        UIEvent.ChangeTravelerPositionE += UIEvent_ChangeTravelerPositionE;
        UIEvent.EnterWorldMapE += UIEvent_EnterWorldMapE;
        UIEvent.EnterMainMenuE += UIEvent_EnterMainMenuE;
    }

    void OnDisable()
    {
        UIEvent.ChangeTravelerPositionE -= UIEvent_ChangeTravelerPositionE;
        UIEvent.EnterWorldMapE -= UIEvent_EnterWorldMapE;
        UIEvent.EnterMainMenuE -= UIEvent_EnterMainMenuE;
    }

    void UIEvent_EnterMainMenuE()
    {
        // GetComponent in Awake may find no CanvasGroup, so both alpha handlers check for one
        // first.
        if (canvasGroup)
        {
            canvasGroup.alpha = 0;
        }
    }

    void UIEvent_EnterWorldMapE()
    {
        if (canvasGroup)
        {
            canvasGroup.alpha = 1;
        }
    }

    /// <summary>
    /// With isChanged set, both branches compute the same start and end positions: the item for
    /// stage.WorldMapId and the item for stage.NextStage. NextStage must therefore not be null. The
    /// sibling reorder at the end runs even when isChanged is false.
    /// </summary>
    void UIEvent_ChangeTravelerPositionE(bool isChanged, IStage stage)
    {
        Debug.Log("<color=red>Change Player Position : " + isChanged.ToString() + "</color>");
        if (isChanged)
        {
            var currentScoreboardId = stage.WorldMapId.ToString();
            Debug.Log("<color=red>Position: " + currentScoreboardId + "</color>");

            // Go to new stage
            if (stage.PrevStage != null)
            {
                string previousScoreboardId = stage.PrevStage.WorldMapId.ToString();
                var nextScoreboardId = stage.NextStage.WorldMapId.ToString();

                changingPosition = false;

                Debug.Log("Change position");
                Vector3 startPos, destinationPos;
                startPos = GetStageItemPosition(currentScoreboardId);
                destinationPos = GetStageItemPosition(nextScoreboardId);

                TweenPosition(startPos, destinationPos);
            }
            // First stage, no previous stage
            else
            {
                string nextScoreboardId = stage.NextStage.WorldMapId.ToString();

                changingPosition = false;

                Debug.Log("Change position");
                Vector3 startPos, destinationPos;
                startPos = GetStageItemPosition(currentScoreboardId);
                destinationPos = GetStageItemPosition(nextScoreboardId);

                Debug.Log("currentScoreboardId: " + currentScoreboardId);
                Debug.Log("Next id: " + nextScoreboardId);

                Debug.Log("startPos: " + startPos);
                Debug.Log("destinationPos: " + destinationPos);

                TweenPosition(startPos, destinationPos);
            }
        }

        // Waits one Update frame, then moves this object to the end of its parent's children so
        // the UI draws it above its siblings.
        UniRx.Observable.NextFrame(UniRx.FrameCountType.Update).Subscribe(_ =>
        {
            this.transform.SetAsLastSibling();
        });
    }

    void Awake()
    {
        stageTraveler = GetComponent<StageTravelerItem>();
        canvasGroup = this.GetComponent<CanvasGroup>();
    }

    void Start()
    {
        playerProfile = new GuestPlayerProfile();

        // changingPosition marks that the traveler is about to move to a new position
        Vector3 targetPos = Vector3.zero;
        // Example: latestStage 5 starts the marker on the item with WorldMapID "5". In the
        // changing case, a missing Stage or a first stage with no PrevStage throws here.
        if (!changingPosition)
        {
            targetPos = GetStageItemPosition(SaveGame.latestStage.ToString());
        }
        else
        {
            var scoreBoard = Stage.GetAll().Where(x => x.WorldMapId == SaveGame.latestStage).FirstOrDefault();
            var previousScoreboardId = scoreBoard.PrevStage.WorldMapId;
            targetPos = GetStageItemPosition(previousScoreboardId.ToString());
        }
        transform.position = targetPos;

        // StageTravelerItem.SetData stores only the profile and ignores the position and stage id
        // arguments.
        stageTraveler.SetData(playerProfile, Vector2.zero, "stage_0");
        playerProfile.LoadToImage(stageTraveler.photo, playerProfile.PhotoURL);

        UniRx.Observable.NextFrame(UniRx.FrameCountType.Update).Subscribe(_ =>
        {
            this.transform.SetAsLastSibling();
        });
    }

    /// <summary>
    /// Snaps the traveler to start, waits 0.5 s, then moves it to target over 0.8 s.
    /// TimeScaleIndependent keeps it running when Time.timeScale is 0. StageTravelerItem is
    /// required on this GameObject, so this moves the controller itself.
    /// </summary>
    void TweenPosition(Vector3 start, Vector3 target)
    {
        RectTransform targetTransform = stageTraveler.gameObject.GetComponent<RectTransform>();
        targetTransform.position = start;

        Tween<Vector3>.Obtain()
            .SetStartValue(start)
            .SetEndValue(target)
            .SetDuration(0.8f)
            .SetDelay(0.5f)
            .SetAutoCleanup(true)
            .SetUpdateType(DaikonForge.Tween.TweenUpdateType.TimeScaleIndependent)
            .OnExecute((currentValue) =>
            {
                targetTransform.position = currentValue;
            })
            .OnCompleted((senders) =>
            {
                this.transform.SetAsLastSibling();
            })
            .Play();
    }

    /// <summary>
    /// Returns the first item with a matching WorldMapID. When none matches it returns
    /// Vector3.zero, which looks the same as an item placed at the origin.
    /// </summary>
    Vector3 GetStageItemPosition(string stageID)
    {
        Vector3 pos = Vector3.zero;

        foreach (var t in stageManager.stageItems)
        {
            if (string.Equals(t.WorldMapID, stageID))
            {
                pos = t.transform.position;
                break;
            }
        }
        return pos;
    }
}
