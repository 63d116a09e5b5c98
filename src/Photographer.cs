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

public class Photographer
{
    public Photographer(int width, int height) { throw new NotImplementedException(); }
    public bool hasCaptured { get { throw new NotImplementedException(); } }
    public Texture2D Photo { get { throw new NotImplementedException(); } }
    public void Capture(Transform target, Vector2 offset, Action<Texture2D> callback) { throw new NotImplementedException(); }
}
