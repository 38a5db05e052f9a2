// Stand-in for the Google Play billing plugin: a store that answers unpaid. Every purchase asks
// `store`, which refuses unless a test replaces it, and the outcome comes back as an event.
using System;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static Func<string, bool> store = sku => false;

        public static event Action<string> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;

        public static void init(string publicKey) {
            Debug.Log("Store: billing started");
        }

        public static void queryInventory(string[] skus) {
            Debug.Log("Store: " + skus.Length + " products known, none owned");
        }

        public static void purchaseProduct(string sku) {
            if (store(sku)) {
                if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
            } else {
                Debug.Log("Store: purchase of " + sku + " refused (no payment here)");
                if (purchaseFailedEvent != null) purchaseFailedEvent("purchase of " + sku + " refused: no payment here");
            }
        }
    }
}
