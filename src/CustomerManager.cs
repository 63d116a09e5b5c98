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

public class CustomerManager
{
    public CustomerManager(CustomerView view, OrderTemplate template, float maxEmptyTime) { throw new NotImplementedException(); }
    public int CustomerOnQueue { get { throw new NotImplementedException(); } }
    public bool HasMoreCustomer { get { throw new NotImplementedException(); } }
    public float Progress { get { throw new NotImplementedException(); } }
    public int RemainingCustomer { get { throw new NotImplementedException(); } }
    public float RemainingTime { get { throw new NotImplementedException(); } }
    public void Reset() { throw new NotImplementedException(); }
    public void Reset(float completionRatio) { throw new NotImplementedException(); }
    public void SetData(IStage stage, int poolSize) { throw new NotImplementedException(); }
    public void Start() { throw new NotImplementedException(); }
    public void Stop() { throw new NotImplementedException(); }
}
