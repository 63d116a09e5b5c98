using System;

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
