using UnityEngine;
using Mercury;
using Mercury.Event;

/// <summary>
/// Similar like back button, the setting button need to show
/// the setting dialog within the UI manager. But unlike the back
/// button, this setting will also pausing the game.
/// </summary>
public class SettingButtonBehaviour : MonoBehaviour, IBackButtonResponder {

	/// <summary>
	/// The default focus state of this button when screen activated
	/// </summary>
	public bool IsBackButtonDefaultFocus = true;

	/// <summary>
	/// Flag to actively pausing the game
	/// </summary>
	private bool isPaused = false;

	/// <summary>
	/// if user leave the game for a minute or force quit it will pause the game
	/// </summary>
	/// <param name="focusStatus"></param>
	private void OnApplicationFocus(bool focusStatus)
	{		
		// Focus loss and application pause can both fire for the same event, so the pause message
		// may be sent twice.
		if (!focusStatus)
		{
			// Auto pause on the game played
			if(Application.loadedLevelName == SceneConstName.Gameplay
			   && MercuryGame.Instance != null)
			{
				// The ActiveGameMode fields are checked so that a game that is already over, or
				// cannot be paused, is never paused.
				IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
				// only works when IGameMode is not null and not yet game over
				if(activeGameMode != null 
				   && activeGameMode.IsPausable
				   && activeGameMode.GameState != GameState.GameOver)
				{
					Mercury.Event.Messenger.Instance.TriggerMessage (PauseGameMessage.Instance);
				}
			}
		}
	}
	/// <summary>
	/// if user leave the game for a minute or force quit it will pause the game
	/// </summary>
	/// <param name="pauseStatus"></param>
	private void OnApplicationPause(bool pauseStatus)
	{
		// Fires only when the app is going into pause, not when it comes back.
		if(pauseStatus
		   && Application.loadedLevelName == SceneConstName.Gameplay
		   && MercuryGame.Instance != null)
		{
			IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
			if(activeGameMode != null 
			   && activeGameMode.IsPausable
			   && activeGameMode.GameState != GameState.GameOver)
			{
				Mercury.Event.Messenger.Instance.TriggerMessage (PauseGameMessage.Instance);
			}
		}
	}

	private void OnEnable()
	{
		// A subscription here must have a matching unsubscribe in OnDisable.
		Mercury.Event.Messenger.Instance.Subscribe<ResumeGameMessage> (OnResumeHandler);
		Mercury.Event.Messenger.Instance.Subscribe<PauseGameMessage> (OnPauseHandler);
		Mercury.Event.Messenger.Instance.Subscribe<StageFinishedMessage>(OnStageFinishedHandler);
		if (IsBackButtonDefaultFocus) {
			//Request for back button input (somehow hack this button into it)
			WCUIManager.RequestBackButtonInputFocus (this);
		}
	}

	private void OnDisable()
	{
		// The Messenger may already be gone during shutdown, which is why it is checked before
		// unsubscribing.
		if(Mercury.Event.Messenger.Instance != null)
		{
			Mercury.Event.Messenger.Instance.Unsubscribe<PauseGameMessage> (OnPauseHandler);
			Mercury.Event.Messenger.Instance.Unsubscribe<ResumeGameMessage> (OnResumeHandler);
			Mercury.Event.Messenger.Instance.Unsubscribe<StageFinishedMessage>(OnStageFinishedHandler);
		}
		//Request for back button input (somehow hack this button into it)
		WCUIManager.ReleaseBackButtonInputFocus (this);
	}

	/// <summary>
	/// Each time this button starts, a resume is broadcast so that play begins unpaused and
	/// isPaused agrees with the game state.
	/// </summary>
	private void Start(){
		isPaused = false;
		Mercury.Event.Messenger.Instance.TriggerMessage (ResumeGameMessage.Instance);
	}

	/// <summary>
	/// the game must be resumed on option (setting) dialog re-opened
	/// </summary>
	/// <param name="message">Message.</param>
	bool OnResumeHandler(Mercury.Event.BaseMessage message)
	{
		if (IsBackButtonDefaultFocus) {
			//Request for back button input (somehow hack this button into it)
			WCUIManager.RequestBackButtonInputFocus (this);
		} else {
			WCUIManager.ReleaseBackButtonInputFocus (this);
		}
		
		// isPaused tracks only the messages seen here. OnBackButtonPressed uses it to choose
		// between pause and resume.
		this.isPaused = false;
		return false;
	}

	/// <summary>
	/// triggers this event once Messenger.Instance set the game state to pause
	/// </summary>
	/// <returns><c>true</c>, if pause gameplay was handled by us, <c>false</c> otherwise.</returns>
	/// <param name="message">Message.</param>
	bool OnPauseHandler(Mercury.Event.BaseMessage message)
	{
		//Request for back button input (somehow hack this button into it)
		WCUIManager.RequestBackButtonInputFocus (this);
		
		this.isPaused = true;
		return false;
	}

	/// <summary>
	/// release our request for back button focus input back auto focus true
	/// </summary>
	/// <param name="message">Message.</param>
	bool OnStageFinishedHandler(Mercury.Event.BaseMessage message){
		WCUIManager.ReleaseBackButtonInputFocus (this);

		return false;
	}

	/// <summary>
	/// real action for backbutton in android
	/// </summary>
	public void OnBackButtonPressed()
	{
		// A null game mode still allows toggling. A game mode that cannot be paused ignores the
		// button.
		if (MercuryGame.Instance != null) {
			IGameMode activeGameMode = MercuryGame.Instance.ActiveGameMode;
			if (activeGameMode == null || activeGameMode.IsPausable) {
				// Pause the play for EGP
				if (isPaused) {
					// Resume game play
					Mercury.Event.Messenger.Instance.QueueMessage (ResumeGameMessage.Instance, 0);
				} else {
					// Pause game play
					Mercury.Event.Messenger.Instance.QueueMessage (PauseGameMessage.Instance, 0);
				}
			}
		}
	}
}
