using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        public static implicit operator ObscuredInt(int value) { throw new NotImplementedException(); }
        public static implicit operator int(ObscuredInt value) { throw new NotImplementedException(); }
    }
}
