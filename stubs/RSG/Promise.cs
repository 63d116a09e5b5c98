using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RSG
{
    public class Promise : RSG.IPromise
    {
        public Promise() { throw new NotImplementedException(); }
        public void Resolve() { throw new NotImplementedException(); }
    }
}
