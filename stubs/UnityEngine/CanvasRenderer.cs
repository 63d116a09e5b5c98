using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasRenderer : UnityEngine.Component
    {
        public void EnableRectClipping(Rect rect) { throw new NotImplementedException(); }
    }
}
