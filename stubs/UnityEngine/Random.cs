using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Random
    {
        public static float value { get { throw new NotImplementedException(); } }
        public static float Range(float min, float max) { throw new NotImplementedException(); }
        public static int Range(int min, int max) { throw new NotImplementedException(); }
    }
}
