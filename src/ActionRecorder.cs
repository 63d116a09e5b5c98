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

public class ActionRecorder
{
    public ActionRecorder() { throw new NotImplementedException(); }
    public float APS { get { throw new NotImplementedException(); } }
    public float AvgAPS { get { throw new NotImplementedException(); } }
    public float AvgOPS { get { throw new NotImplementedException(); } }
    public string PrintedResult { get { throw new NotImplementedException(); } }
    public int TotalOPS { get { throw new NotImplementedException(); } }
    public void RecordClearOrder() { throw new NotImplementedException(); }
    public void RecordFinishedOrder() { throw new NotImplementedException(); }
    public void RecordInputOrder() { throw new NotImplementedException(); }
    public void RecordWrongOrder() { throw new NotImplementedException(); }
}
