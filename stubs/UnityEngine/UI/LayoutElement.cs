using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UnityEngine.EventSystems.UIBehaviour
    {
        public virtual float minHeight { get { throw new NotImplementedException(); } set { } }
    }
}
