using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Collider2D : UnityEngine.Behaviour
    {
        public Vector2 offset { get { throw new NotImplementedException(); } set { } }
    }
}
