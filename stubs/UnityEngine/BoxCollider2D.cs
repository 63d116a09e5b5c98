using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class BoxCollider2D : UnityEngine.Collider2D
    {
        public Vector2 size { get { throw new NotImplementedException(); } set { } }
    }
}
