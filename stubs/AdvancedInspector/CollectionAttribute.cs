using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace AdvancedInspector
{
    public class CollectionAttribute : System.Attribute
    {
        public CollectionAttribute() { throw new NotImplementedException(); }
    }
}
