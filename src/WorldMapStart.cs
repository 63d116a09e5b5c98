using CustomEventQueue;
using UnityEngine;
using Utilities;

/// <summary>
/// The world map's start: builds the map and its stage nodes, places the travelers and puts the
/// camera on SaveGame.latestStage's node. Each time the map is entered it queues
/// OnEnterWorldMapQueue, whose calls rebuild what depends on the player's friends.
/// </summary>
public class WorldMapStart : MonoBehaviour
{
    public MapBuilder mapBuilder;
    public StageSelectManager stageSelect;
    public StageTravelerManager travelers;
    public CameraMovement cameraMovement;

    private void OnEnable()
    {
        UIEvent.EnterWorldMapE += OnEnterWorldMap;
    }

    private void OnDisable()
    {
        UIEvent.EnterWorldMapE -= OnEnterWorldMap;
    }

    private void Start()
    {
        mapBuilder.Init();
        stageSelect.Init(mapBuilder.GetStageHolder());
        travelers.Init();
        cameraMovement.Init(stageSelect.GetStageTransform(SaveGame.latestStage.ToString()));
    }

    private void OnEnterWorldMap()
    {
        MonoBehaviourSingleton<AsyncCallManager>.Instance.QueueEvent(new OnEnterWorldMapQueue());
    }
}
