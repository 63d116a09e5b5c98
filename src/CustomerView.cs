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

public class CustomerView : UnityEngine.MonoBehaviour
{
    public int column;
    public float jumpDelta;
    public float max;
    public float min;
    public float moveDuration;
    public float xDelta;
    public float yBase;
    public float yDelta;
}
