using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace AdvancedInspector
{
    public class ReadOnlyAttribute : System.Attribute
    {
        public ReadOnlyAttribute(string methodName) { throw new NotImplementedException(); }
    }
}
