using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }
}
