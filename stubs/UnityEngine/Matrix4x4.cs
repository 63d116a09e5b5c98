using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct Matrix4x4
    {
        public static Vector4 operator *(Matrix4x4 lhs, Vector4 vector) { throw new NotImplementedException(); }
    }
}
