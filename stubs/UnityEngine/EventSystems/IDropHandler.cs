using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public interface IDropHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
