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


		// Returns false for every message and only records the last selected stage id.
		return false;
	}
}
