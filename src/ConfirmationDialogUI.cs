/*
 * Shows a yes/no confirmation dialog for ShowConfirmationMessage and ShowReviewUsMessage, keeping
 * the two callbacks from the latest message. A review message is turned into a confirmation
 * message so both share one display path. Yes, No and the back button (through NoPressed) each run
 * their stored callback, if set, and then deactivate the dialog.
 */
using System;

using Mercury.Event;

using UnityEngine;
using UnityEngine.UI;


public class ConfirmationDialogUI : UIDialogWindow
{
  public Text Title;
  public Text Message;
  
  /// <summary>
  /// Each message replaces these, so a second message that arrives before the user answers
  /// overwrites the first one's callbacks.
  /// </summary>
  private Action YesCallback;
  private Action NoCallback;

  #region Unity Implementation

  private void OnEnable()
  {
    Messenger.Instance.Subscribe<ShowConfirmationMessage>(HandleMessage);
    Messenger.Instance.Subscribe<ShowReviewUsMessage>(HandleReviewUs);
  }

  private void OnDisable()
  {
    if (Messenger.Instance != null)
    {
      Messenger.Instance.Unsubscribe<ShowConfirmationMessage>(HandleMessage);
      Messenger.Instance.Unsubscribe<ShowReviewUsMessage>(HandleReviewUs);
    }
  }

  #endregion


  #region Private Methods

  private bool HandleMessage(BaseMessage message)
  {
    // Runs the window's own receive step before the texts and callbacks are filled in.
    OnMessageReceived();

    ShowConfirmationMessage confirmationMessage = (ShowConfirmationMessage)message;

    // Title is optional in the layout, but Message is assigned without a check.
    if (Title != null)
    {
      Title.text = confirmationMessage.title;
    }
    Message.text = confirmationMessage.message;
    YesCallback = confirmationMessage.yesCallback;
    NoCallback = confirmationMessage.noCallback;
    
    return false;
  }

  /// <summary>
  /// The review prompt asks the same way: Yes runs its yesCB, No or the back key its noCB.
  /// </summary>
  private bool HandleReviewUs(BaseMessage message)
  {
    ShowReviewUsMessage reviewUsMessage = (ShowReviewUsMessage)message;
    return HandleMessage(new ShowConfirmationMessage()
    {
      title = reviewUsMessage.title,
      message = reviewUsMessage.message,
      yesCallback = reviewUsMessage.yesCB,
      noCallback = reviewUsMessage.noCB,
    });
  }

  #endregion

  #region UIDialogWindow Implementation

  protected override void HandleBackButton()
  {
    NoPressed();
  }

  #endregion

  // Public methods to attach to UI
  public void NoPressed()
  {
    if (NoCallback != null)
    {
      NoCallback();
    }
    Deactivate();
  }

  public void YesPressed()
  {
    if (YesCallback != null)
    {
      YesCallback();
    }
    Deactivate();
  }
}
