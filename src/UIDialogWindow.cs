using UnityEngine;
using Mercury.Event;

/// <summary>
/// A dialog: its Dialog object (else its child objects) shows while it is open, and while open it
/// holds the back key, which closes it unless HandleBackButton says otherwise. A dialog whose
/// Dialog is active in the scene counts as open from its start. Closing goes through
/// DisappearAnimation, which hides the Dialog once windowAnimation has played.
/// </summary>
public class UIDialogWindow : UIWindow, IBackButtonResponder
{
    public GameObject Dialog;
    public IWindowAnimation windowAnimation;

    public override void OnStart()
    {
        base.OnStart();

        if (Dialog != null && Dialog.activeSelf)
        {
            WCUIManager.RequestBackButtonInputFocus(this);
        }
    }

    public override void Activate()
    {
        base.Activate();
        WCUIManager.RequestBackButtonInputFocus(this);
    }

    /// <summary>
    /// The back key is given up before the content hides, so a dialog that opens again while it
    /// hides (the next entry of a queue) holds it again.
    /// </summary>
    public override void Deactivate()
    {
        WCUIManager.ReleaseBackButtonInputFocus(this);
        base.Deactivate();
    }

    public virtual void OnBackButtonPressed()
    {
        HandleBackButton();
    }

    protected override void ShowContent(bool show)
    {
        if (!show)
        {
            DisappearAnimation();
        }
        else if (Dialog == null)
        {
            base.ShowContent(true);
        }
        else
        {
            Dialog.SetActive(true);
            if (windowAnimation != null)
            {
                windowAnimation.DoAppearAnimation(Dialog, null);
            }
        }
    }

    protected virtual void DisappearAnimation()
    {
        if (windowAnimation != null)
        {
            windowAnimation.DoDisappearAnimation(Dialog, HideContent);
        }
        else
        {
            HideContent();
        }
    }

    protected virtual void HandleBackButton()
    {
        Deactivate();
    }

    /// <summary>
    /// A message that opens the dialog; it does not consume the message.
    /// </summary>
    protected virtual bool OnMessageReceived(BaseMessage message)
    {
        Activate();
        return false;
    }

    protected virtual void OnMessageReceived()
    {
        Activate();
    }

    private void HideContent()
    {
        if (Dialog == null)
        {
            base.ShowContent(false);
        }
        else
        {
            Dialog.SetActive(false);
        }
    }
}
