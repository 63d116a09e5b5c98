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

public class Ingredient : IIngredient
{
    public string Audio { get { throw new NotImplementedException(); } }
    public Sprite ContainerImage { get { throw new NotImplementedException(); } }
    public string Id { get { throw new NotImplementedException(); } }
    public string SlotName { get { throw new NotImplementedException(); } }
    public Sprite TableImage { get { throw new NotImplementedException(); } }
    public static Ingredient Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
    public bool Upgrade() { throw new NotImplementedException(); }
    public Sprite Effect { get { throw new NotImplementedException(); } }
}
