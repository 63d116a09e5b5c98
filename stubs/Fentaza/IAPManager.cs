using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Fentaza.IAP
{
    public static class IAPManager
    {
        public static event Action<string> OnPurchaseFailed;
        public static event Action<string> OnPurchaseSuccess;
        public static void Purchase(string productId) { throw new NotImplementedException(); }
        public static void CacheLocalizedPrice() { throw new NotImplementedException(); }
    }
}
