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

namespace Mercury.Helper
{
    public static class TimeManager
    {
        public static BaseModifier ForceStop(bool stop) { throw new NotImplementedException(); }
        public static void Remove(BaseModifier modifier) { throw new NotImplementedException(); }
        public static void Reset() { throw new NotImplementedException(); }
    }
}
