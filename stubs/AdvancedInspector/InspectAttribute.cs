using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace AdvancedInspector
{
    public class InspectAttribute : System.Attribute
    {
        public InspectAttribute() { throw new NotImplementedException(); }
        public InspectAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
