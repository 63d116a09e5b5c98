using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Screen
    {
        public static int height { get { throw new NotImplementedException(); } }
        public static ScreenOrientation orientation { get { throw new NotImplementedException(); } set { } }
        public static int width { get { throw new NotImplementedException(); } }
    }
}
