using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions
{
    public class UILineRenderer : UnityEngine.UI.MaskableGraphic
    {
        public Vector2[] Points { get { throw new NotImplementedException(); } set { } }
    }
}
