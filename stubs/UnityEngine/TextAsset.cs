using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class TextAsset : UnityEngine.Object
    {
        public string text { get { throw new NotImplementedException(); } }
    }
}
