using System;
using UnityEngine;
using Mercury.Event;

public class UIDialogWindow : UIWindow, IBackButtonResponder
{
    public GameObject Dialog;
    public IWindowAnimation windowAnimation;
    protected virtual void DisappearAnimation() { throw new NotImplementedException(); }
    protected virtual void HandleBackButton() { throw new NotImplementedException(); }
    protected virtual bool OnMessageReceived(BaseMessage message) { throw new NotImplementedException(); }
    protected virtual void OnMessageReceived() { throw new NotImplementedException(); }
    public virtual void OnBackButtonPressed() { throw new NotImplementedException(); }
}
