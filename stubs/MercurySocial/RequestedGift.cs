using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Mercury.Social
{
    public class RequestedGift
    {
        public string objectId;
        public string requesterId;
        public string requesterName;
    }
}
