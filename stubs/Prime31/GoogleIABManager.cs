// Stand-in for the Google Play billing plugin's event side: the outcome of a purchase comes back
// here as an event, raised by GoogleIAB.purchaseProduct.
using System;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId { get; private set; }

        public GooglePurchase(string productId_) {
            productId = productId_;
        }
    }

    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;

        internal static void purchaseSucceeded(GooglePurchase purchase) {
            if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
        }

        internal static void purchaseFailed(string error) {
            if (purchaseFailedEvent != null) purchaseFailedEvent(error);
        }
    }
}
