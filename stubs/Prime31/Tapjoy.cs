// Stand-in for the Tapjoy offer SDK: a requested placement becomes available and is "shown" once
// as a printed line; the virtual currency balance is always 0 and nothing is paid out.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class Tapjoy
    {
        static readonly HashSet<string> loaded = new HashSet<string>();

        public static void init(string sdkKey, bool debug, object connectFlags) {
            Debug.Log("Tapjoy: connected");
        }

        public static void requestPlacement(string placementName) {
            loaded.Add(placementName);
        }

        public static bool isPlacementContentAvailable(string placementName) {
            return loaded.Contains(placementName);
        }

        public static void showPlacementContent(string placementName) {
            if (loaded.Remove(placementName))
                Debug.Log("Tapjoy: placement " + placementName + " shown (no offers here)");
        }

        public static void getCurrencyBalance() {
            Debug.Log("Tapjoy: currency balance 0");
        }

        public static void spendCurrency(int amount) {
            Debug.Log("Tapjoy: cannot spend " + amount + ", balance 0");
        }
    }
}
