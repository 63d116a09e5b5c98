using Mercury.Event;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows UIEvent.OpenPopUp's title and message, with OK only when it asks for a button, and
/// ShowInfoMessage's text with OK. A newer pop-up replaces the one on screen.
/// </summary>
public class PopUpUI : UIDialogWindow
{
    public Text Title;
    public Text Message;
    public GameObject OkButton;

    #region Unity Implementation

    private void OnEnable()
    {
        UIEvent.OpenPopUpE += ShowPopUp;
        Messenger.Instance.Subscribe<ShowInfoMessage>(HandleInfo);
    }

    private void OnDisable()
    {
        UIEvent.OpenPopUpE -= ShowPopUp;
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<ShowInfoMessage>(HandleInfo);
        }
    }

    #endregion

    #region Private Methods

    private void ShowPopUp(string title, string message, bool showButton)
    {
        OnMessageReceived();
        Title.text = title;
        Message.text = message;
        OkButton.SetActive(showButton);
    }

    private bool HandleInfo(BaseMessage message)
    {
        ShowPopUp("", ((ShowInfoMessage)message).message, true);
        return false;
    }

    #endregion
}
