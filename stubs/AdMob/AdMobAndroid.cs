// Stand-in for the AdMob Android plugin: ads are printed instead of shown; a requested interstitial
// is ready until it is displayed, and a banner is kept as created, hidden or destroyed.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50, smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid
{
    static bool interstitialReady;
    static string banner;

    public static void setTestDevices(string[] testDevices) {
        Debug.Log("AdMob: " + testDevices.Length + " test devices");
    }

    public static void requestInterstitial(string adUnitId) {
        interstitialReady = true;
    }

    public static bool isInterstitialReady() {
        return interstitialReady;
    }

    public static void displayInterstitial() {
        if (!interstitialReady) return;
        interstitialReady = false;
        Debug.Log("AdMob: interstitial shown (nothing to see here)");
    }

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
        banner = type + " banner at " + placement;
        Debug.Log("AdMob: " + banner + " shown");
    }

    public static void hideBanner(bool shouldHide) {
        if (banner != null) Debug.Log("AdMob: " + banner + (shouldHide ? " hidden" : " shown"));
    }

    public static void destroyBanner() {
        if (banner != null) Debug.Log("AdMob: " + banner + " removed");
        banner = null;
    }
}
