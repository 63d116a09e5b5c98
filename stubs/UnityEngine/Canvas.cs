using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : UnityEngine.Behaviour
    {
        public float referencePixelsPerUnit { get { throw new NotImplementedException(); } set { } }
        public static void ForceUpdateCanvases() { throw new NotImplementedException(); }
    }
}
