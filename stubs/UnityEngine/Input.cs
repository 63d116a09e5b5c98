using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get { throw new NotImplementedException(); } }
        public static Touch[] touches { get { throw new NotImplementedException(); } }
        public static bool GetMouseButton(int button) { throw new NotImplementedException(); }
        public static bool GetMouseButtonDown(int button) { throw new NotImplementedException(); }
        public static Touch GetTouch(int index) { throw new NotImplementedException(); }
    }
}
