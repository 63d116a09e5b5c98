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

public class StageTravelerBuilder : CustomScoreBoard.IScoreBoardBuilder
{
    public StageTravelerBuilder() { throw new NotImplementedException(); }
    public void ConstructScoreBoardData(IStage stage, GameObject prefab, Action<List<GameObject>> onConstructComplete) { throw new NotImplementedException(); }
    public void PrepareForNewConstruct() { throw new NotImplementedException(); }
}
