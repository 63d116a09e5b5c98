using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class AudioClip : UnityEngine.Object
    {
        public float length { get { throw new NotImplementedException(); } }
    }
}
