using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace DaikonForge.Tween
{
    public abstract class TweenBase
    {
        public virtual void Release() { throw new NotImplementedException(); }
    }
}
