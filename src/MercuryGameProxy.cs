/*
 * Static front for MercuryGame scene changes and stage lookup. ChangeScene stores a coroutine
 * callback and passes SceneChangedCallback to MercuryGame.ChangeScene. When the new scene is
 * reached, that callback queues any message set through SetChangeSceneMessage and starts the
 * stored coroutine with the same parameters. Both are cleared after use, so each fires for one
 * scene change only.
 */
using CustomEventQueue;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Mercury game proxy.
/// 
/// Refactored as singleton isntance.
/// </summary>
public class MercuryGameProxy : SingletonComponent<MercuryGameProxy>
{
	#region STATIC.stuff

	public static MercuryGameProxy Instance {
		get {
			// The as cast yields null if the stored instance is not a MercuryGameProxy.
			return _Instance as MercuryGameProxy;
		}
	}

	public static void SetChangeSceneMessage (BaseMessage message)
	{
		Instance.OnSceneChangedMessage = message;
	}

	/// <summary>
	/// Changes the scene.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	/// <param name="callback">What to do after the scene has changed</param>
	/// <param name="parameter">Parameters.</param>
	public static void ChangeScene (string sceneName, Func<object[], IEnumerator> callback, params object[] parameter)
	{


		// Only one callback is held, so a second ChangeScene before the first scene change
		// finishes replaces it.
		Instance.ChangeSceneCallback = callback;
		Instance.GetProxy ().ChangeScene (sceneName, Instance.SceneChangedCallback, parameter);
	}

	public static string GetActiveStageId ()
	{
		return Instance._GetCurrentStageID ();
	}

	public static IStage GetCurrentStage ()
	{
		return Instance._GetCurrentStage ();
	}

	#endregion

	#region PUBLIC.methods
	
	Func<object[], IEnumerator> ChangeSceneCallback;

	BaseMessage OnSceneChangedMessage;

	IEnumerator SceneChangedCallback (object[] param)
	{
		if (OnSceneChangedMessage != null) {

			Messenger.Instance.QueueMessage (OnSceneChangedMessage);
			OnSceneChangedMessage = null;
		}

		if (ChangeSceneCallback != null) {
			Debug.LogWarning ("<color=orange>Scene Change callback proxy : " + ChangeSceneCallback.ToString () + "</color>");

			StartCoroutine (ChangeSceneCallback (param));

			ChangeSceneCallback = null;
		}

		yield return null;
	}

	MercuryGame GetProxy ()
	{
		return MercuryGame.Instance;
	}

	#endregion

	#region public methods

	public string _GetCurrentStageID ()
	{
		return _GetCurrentStage ().Id;
	}

	public IStage _GetCurrentStage ()
	{
		// The active game mode is cast directly, so any mode other than JFCGameMode throws
		// InvalidCastException here.
		JFCGameMode mode = (JFCGameMode)GetProxy ().ActiveGameMode;
		
		return mode.CurrentStage;
	}
	
	#endregion
}
