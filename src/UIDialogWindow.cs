using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using Mercury.UI;
using Mercury.Util;
using Mercury.Social;
using Mercury.StatSystem;
using UniRx;
using RSG;
using CustomScoreBoard;
using Utilities;
using WellaRo;
using CustomEventQueue;
using DaikonForge.Tween;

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
