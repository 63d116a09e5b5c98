using UnityEngine;
using Mercury.Event;

/// <summary>
/// While open it holds the back key. A dialog whose Dialog is active counts as open from its start.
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
    /// The back key is given up first, so a dialog reopened while it hides holds it again.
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
