// Stand-in for the Google Play billing plugin: a store that answers unpaid. Every purchase asks
// `store`, which refuses unless a test replaces it, and the outcome comes back as an event of
// GoogleIABManager.
using System;
using UnityEngine;

namespace Prime31
{
    public static class GoogleIAB
    {
        public static Func<string, bool> store = sku => false;

        public static void init(string publicKey) {
            Debug.Log("Store: billing started");
        }

        public static void queryInventory(string[] skus) {
            Debug.Log("Store: " + skus.Length + " products known, none owned");
        }

        public static void purchaseProduct(string sku) {
            if (store(sku)) {
                GoogleIABManager.purchaseSucceeded(new GooglePurchase(sku));
            } else {
                Debug.Log("Store: purchase of " + sku + " refused (no payment here)");
                GoogleIABManager.purchaseFailed("purchase of " + sku + " refused: no payment here");
            }
        }
    }
}
