using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : UnityEngine.UI.MaskableGraphic
    {
        public float fillAmount { get { throw new NotImplementedException(); } set { } }
        public Sprite sprite { get { throw new NotImplementedException(); } set { } }
    }
}
