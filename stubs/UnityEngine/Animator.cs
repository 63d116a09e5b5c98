using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Animator : UnityEngine.Behaviour
    {
        public void ResetTrigger(string name) { throw new NotImplementedException(); }
        public void SetInteger(string name, int value) { throw new NotImplementedException(); }
        public void SetTrigger(string name) { throw new NotImplementedException(); }
    }
}
