using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace AdvancedInspector
{
    public class TextFieldAttribute : System.Attribute
    {
        public TextFieldAttribute(TextFieldType type) { throw new NotImplementedException(); }
    }
}
