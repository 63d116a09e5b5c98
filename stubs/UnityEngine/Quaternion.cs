using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion Euler(Vector3 euler) { throw new NotImplementedException(); }
    }
}
