using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Time
    {
        public static float smoothDeltaTime { get { throw new NotImplementedException(); } }
        public static float unscaledTime { get { throw new NotImplementedException(); } }
    }
}
