using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace DaikonForge.Tween
{
    public enum TweenLoopType
    {
        Loop,
        Pingpong,
    }
}
