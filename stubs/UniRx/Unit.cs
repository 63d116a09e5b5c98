using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UniRx
{
    public struct Unit
    {
        public static Unit Default { get { throw new NotImplementedException(); } }
    }
}
