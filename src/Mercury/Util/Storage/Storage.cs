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

namespace Mercury.Util.Storage
{
    public static class Storage
    {
        public static IStorageService StorageService { get { throw new NotImplementedException(); } }
        public static string BuildPath(string basePath, string fileName) { throw new NotImplementedException(); }
        public static T Deserialize<T>(string key, T defaultValue) { throw new NotImplementedException(); }
        public static void Serialize<T>(string key, T value) { throw new NotImplementedException(); }
        public static void Write(byte[] bytes, string fileName) { throw new NotImplementedException(); }
    }
}
