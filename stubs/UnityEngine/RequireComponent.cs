using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class RequireComponent : System.Attribute
    {
        public RequireComponent(Type requiredComponent) { throw new NotImplementedException(); }
    }
}
