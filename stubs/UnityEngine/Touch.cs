using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase { get { throw new NotImplementedException(); } }
        public Vector2 position { get { throw new NotImplementedException(); } }
    }
}
