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

namespace Mercury.Event
{
    public class Messenger
    {
        public static Messenger Instance { get { throw new NotImplementedException(); } }
        public void QueueMessage(BaseMessage message, float delay = 0) { throw new NotImplementedException(); }
        public void Subscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage { throw new NotImplementedException(); }
        public void TriggerMessage(BaseMessage message) { throw new NotImplementedException(); }
        public void Unsubscribe<T>(Func<BaseMessage, bool> handler) where T : BaseMessage { throw new NotImplementedException(); }
    }
}
