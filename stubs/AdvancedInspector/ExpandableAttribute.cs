using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace AdvancedInspector
{
    public class ExpandableAttribute : System.Attribute
    {
        public ExpandableAttribute() { throw new NotImplementedException(); }
        public bool Expanded { get { throw new NotImplementedException(); } set { } }
    }
}
