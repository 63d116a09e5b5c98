using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasGroup : UnityEngine.Behaviour
    {
        public float alpha { get { throw new NotImplementedException(); } set { } }
        public bool blocksRaycasts { get { throw new NotImplementedException(); } set { } }
    }
}
