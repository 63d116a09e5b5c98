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

namespace Mercury.Util
{
    public static class ResourceManager
    {
        public static T Load<T>(string path) where T : UnityEngine.Object { throw new NotImplementedException(); }
        public static void LoadAssetsFromBundle(string path, params Type[] types) { throw new NotImplementedException(); }
        public static Sprite LoadSpriteSlice(string atlas, string sprite) { throw new NotImplementedException(); }
    }
}
