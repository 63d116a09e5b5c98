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

namespace WellaRo
{
    public interface IMessageModel
    {
        string CustomData { get; }
        string Description { get; }
        DateTime Expiration { get; }
        string Id { get; }
        DateTime SendDate { get; }
        string Status { get; }
        string Title { get; }
        string Type { get; }
    }
}
