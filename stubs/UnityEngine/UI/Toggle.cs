using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : UnityEngine.UI.Selectable
    {
        public bool isOn { get { throw new NotImplementedException(); } set { } }
    }
}
