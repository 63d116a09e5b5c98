/*
 * Routes achievement triggers through AsyncCallManager so they run one at a time behind other
 * queued async calls. The static TriggerAchievement reaches the hidden singleton, which wraps the
 * id and callback in an AchievementStreamParam and queues TriggerAchievementStream.
 */
using UnityEngine;
using System;
using Utilities;
using CustomEventQueue;
using UniRx;

public class KSAcheivementWrapper : HiddenSingleton<KSAcheivementWrapper>
{
	#region classes

	class AchievementStreamParam : EventParam
	{
		
		public AchievementStreamParam (string id, Action<bool, int> callback)
		{

			ID = id;

			Callback = callback;
		}
		public System.Action<bool, int> Callback { get; private set; }

		public string ID { get; private set; }

	}
	#endregion

	#region static stuff

	public static void TriggerAchievement (string achievementId, Action<bool, int> triggerResult = null)
	{
		HiddenSingleton<KSAcheivementWrapper>.Instance._TriggerAchievement (achievementId, triggerResult);
	}

	#endregion

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
	#region public stuff

	public void _TriggerAchievement (string achievementId, Action<bool, int> triggerResult)
	{
		AsyncCallManager.Instance.QueueAsync (TriggerAchievementStream, new AchievementStreamParam (achievementId, triggerResult));
	}
	#endregion

	#region async stuff

	IObservable<Unit> TriggerAchievementStream (EventParam e)
	{
		AchievementStreamParam param = (AchievementStreamParam)e;
		// The stream emits a single Unit and completes at once, so the manager's success path runs
		// and the next queued call starts.
		return Observable.Create<Unit> ((arg) => {

			arg.OnNext (Unit.Default);
			arg.OnCompleted ();
	
			return Disposable.Empty;
		});


	}
	#endregion
}
