using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Behaviour : UnityEngine.Component
    {
        public bool enabled { get { throw new NotImplementedException(); } set { } }
    }
}
