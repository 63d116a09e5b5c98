using UnityEngine;
using Mercury.Event;

public class UnlockStageController : MonoBehaviour
{
	string selectedStageId = string.Empty;

	void OnEnable()
	{
		Messenger.Instance.Subscribe<StageSelectedMessage> (HandleMessage);
	}

	void OnDisable()
	{
		Messenger.Instance.Unsubscribe<StageSelectedMessage> (HandleMessage);
	}

	bool HandleMessage(BaseMessage message)
	{
		StageSelectedMessage msg = (StageSelectedMessage)message;
		this.selectedStageId = msg.stageId;
		Stage.Get(msg.stageId).World.Open();

		// Returns false for every message; records the last selected stage id and opens its world
		// the first time one of its stages is selected after unlocking.
		return false;
	}
}
