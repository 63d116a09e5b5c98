/*
 * Controls the main menu. Opening it shows the window and plays the Spine logo's "enter"
 * animation, then a looping "idle", and each Spine event restarts the confetti. Entering plays
 * "exit"; when that completes, the menu goes to the world map if stage_0 has a positive score, or
 * else queues a message to play stage_0. The static isShown flag makes each OnStart after the
 * first go straight to the world map. The back button asks for confirmation before quitting.
 */
using Spine.Unity;

using UnityEngine;
using UnityEngine.UI;

using Mercury.Event;

using Spine;


public class MainMenuUI : UIDialogWindow
{
  /// <summary>
  /// Static, so every instance shares it and only the first OnStart leaves the menu on screen.
  /// </summary>
  private static bool isShown = false;

  public SkeletonGraphic logo;
  public GameObject confetti;
  public Button EnterButton;

  public string introSFX;

	private void OnEnable()
  {
    UIEvent.OpenMainMenuE += OnMessageReceived;
    UIEvent.OpenMainMenuE += ShowLogo;
    UIEvent.OpenWorldMapE += Deactivate;
  }

  private void OnDisable()
  {
    UIEvent.OpenMainMenuE -= OnMessageReceived;
    UIEvent.OpenMainMenuE -= ShowLogo;
    UIEvent.OpenWorldMapE -= Deactivate;
  }

  public void EnterGame()
  {
    HideLogo();
  }

  #region UIDialogWindow Implementation

  public override void Activate()
  {
    base.Activate();

    CanvasGroup canvasGroup = GetComponent<CanvasGroup>();

    canvasGroup.gameObject.SetActive(true);
    canvasGroup.blocksRaycasts = true;

    WCUIManager.RequestBackButtonInputFocus(this);

    Debug.Log("Loading set enter");
  }

  public override void OnStart()
  {
    base.OnStart();

    if (isShown)
    {
      UIEvent.OpenWorldMap();
    }
    else
    {
      isShown = true;
    }
  }

  #endregion

  private void ShowLogo()
  {
    confetti.SetActive(false);
    logo.AnimationState.ClearTrack(0);
    logo.AnimationState.SetAnimation(0, "enter", false);
    logo.AnimationState.AddAnimation(0, "idle", true, 0f);
    // Removing the handler before adding it keeps it from being attached twice when the menu opens
    // again.
    logo.AnimationState.Event -= OnConfetti;
    logo.AnimationState.Event += OnConfetti;

    AudioController.Play(introSFX);
  }

  private void HideLogo()
  {
    // Skips when "exit" is already playing on track 0, so repeated presses don't add more Complete
    // handlers.
    if (!logo.AnimationState.GetCurrent(0).Animation.name.Equals("exit"))
    {
      confetti.SetActive(false);
      logo.AnimationState.SetAnimation(0, "exit", false);
      logo.AnimationState.Complete += OnLogoHidden;
    }
  }

  private void OnConfetti(Spine.AnimationState state, int trackIndex, Spine.Event e)
  {
    // Turning it off and then on restarts the confetti from the beginning.
    confetti.SetActive(false);
    confetti.SetActive(true);
  }

  private void OnLogoHidden(Spine.AnimationState state, int trackIndex, int loopCount)
  {
    // Unsubscribes first, so later animation completes don't trigger navigation again.
    logo.AnimationState.Complete -= OnLogoHidden;

    var stage = Stage.Get("stage_0");

    if (stage.Score > 0)
    {
      UIEvent.OpenWorldMap();
    }
    else
    {
      // A first-time player with no score on stage_0 is sent straight into that stage.
      Messenger.Instance.QueueMessage(new PlayStageMessage() { stageId = stage.Id }, 0);
    }
  }

  #region UIDialogWindow Implementation

  protected override void HandleBackButton()
  {
    ShowConfirmationMessage quitMessage = new ShowConfirmationMessage();
    {
      quitMessage.title = Localization.Get("ui.confirm_quit_game_title");
      quitMessage.message = Localization.Get("ui.confirm_quit_game_message");
    }

    quitMessage.yesCallback = () =>
    {
      Application.Quit();
    };

    Messenger.Instance.TriggerMessage(quitMessage);
  }

  #endregion
}
