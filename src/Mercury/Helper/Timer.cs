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
    public class Timer
    {
        public Timer(float duration) { throw new NotImplementedException(); }
        public Timer(float duration, bool autoStart, Timer.UpdateType updateType) { throw new NotImplementedException(); }
        public float NormalizedTime { get { throw new NotImplementedException(); } }
        public event Action onComplete;
        public void Reset() { throw new NotImplementedException(); }
        public void Start() { throw new NotImplementedException(); }
        public void Stop() { throw new NotImplementedException(); }

        public enum UpdateType
        {
            Unscaled,
        }
    }
}
