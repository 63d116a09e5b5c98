using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class GUILayout
    {
        public static bool Button(string text) { throw new NotImplementedException(); }
        public static void Label(string text) { throw new NotImplementedException(); }
        public static void Space(float pixels) { throw new NotImplementedException(); }
    }
}
