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

public class GuestPlayerProfile : IPlayerProfile
{
    public GuestPlayerProfile() { throw new NotImplementedException(); }
    public string ID { get { throw new NotImplementedException(); } }
    public int Score { get { throw new NotImplementedException(); } }
    public string PlayerName { get { throw new NotImplementedException(); } }
    public string PhotoURL { get { throw new NotImplementedException(); } }
    public Sprite PlayerPicture { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
    public void LoadToImage(Image image, string url) { throw new NotImplementedException(); }
}
