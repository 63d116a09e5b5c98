// Stand-in for the Fentaza IAP billing plugin: there is no store here, so every purchase answers unpaid; only a test's own call makes one succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fentaza.IAP
{
    public static class IAPManager
    {
        private static readonly List<string> s_pending = new List<string>();

        public static event Action<string> OnPurchaseFailed;
        public static event Action<string> OnPurchaseSuccess;

        /// <summary>
        /// The answer comes on a later frame: OnPurchaseFailed, unless a test approved it first.
        /// </summary>
        public static void Purchase(string productId)
        {
            Debug.Log("IAPManager: purchase " + productId);
            s_pending.Add(productId);
            PlayerLoop.Post(() =>
            {
                if (s_pending.Remove(productId))
                {
                    Debug.Log("IAPManager: purchase " + productId + " failed (unpaid)");
                    if (OnPurchaseFailed != null)
                    {
                        OnPurchaseFailed(productId);
                    }
                }
            });
        }

        /// <summary>
        /// Stand-in extra for tests only: the store answers paid. Nothing in the game or the start may call it.
        /// </summary>
        public static void ApprovePurchaseForTest(string productId)
        {
            s_pending.Remove(productId);
            Debug.Log("IAPManager: purchase " + productId + " paid");
            if (OnPurchaseSuccess != null)
            {
                OnPurchaseSuccess(productId);
            }
        }

        public static void CacheLocalizedPrice()
        {
            Debug.Log("IAPManager: no store to fetch localized prices from");
        }
    }
}
