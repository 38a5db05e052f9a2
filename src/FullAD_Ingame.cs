/*
 * Holds the AdMob interstitial and banner calls for the Android build behind a static instance
 * that other scripts reach. Awake sets the instance and picks the interstitial unit. Start
 * requests the first interstitial. ShowAds_Full either shows a loaded ad or requests another. The
 * banner methods create, hide, reveal or destroy a top-center banner, with its size chosen by the
 * ADS_BANNER preference.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class FullAD_Ingame : MonoBehaviour {

    public static FullAD_Ingame instance;

    public string InterstitalADMOB;
    public string InterstitalADMOB_ios;
    public string Banner_Admob_Android;
    public string Banner_Admob_ios;

    string AdsUrl;

    bool ActiveAds = false;

    // Use this for initialization
    void Awake () {

        // This is set in Awake so that Start methods elsewhere, such as in Admob_Full and
        // Admob_Main, can find it; if several objects wake, the last one wins.
        instance = this;
        AdsUrl = InterstitalADMOB;
    }

    void Start()
    {
        AdMobAndroid.setTestDevices(new string[] { "TEST_DEVICE_ID_1", "TEST_DEVICE_ID_2" });
        RequsetAds();
    }

    public void RequsetAds()
    {
        if (!AdMobAndroid.isInterstitialReady())
        {
            AdMobAndroid.requestInterstitial(AdsUrl);
        }
    }

    public void ShowAds_Full()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
        {
            if (AdMobAndroid.isInterstitialReady())
            {
                AdMobAndroid.displayInterstitial();
            }
            else
            {
                // When no ad is loaded, this call shows nothing; the request only prepares an ad
                // for a later call.
                RequsetAds();
            }
        }
    }

    IEnumerator ReceiveAD()
    {
        while (!AdMobAndroid.isInterstitialReady())
            yield return null;

        if (Singleton<DataManager>.Instance.gameData.INAPP[4] == 0)
        {
            AdMobAndroid.displayInterstitial();
        }
    }

    public void HideBanner()
    {
        AdMobAndroid.hideBanner(true);
    }

    public void DesBanner()
    {
        AdMobAndroid.destroyBanner();
    }

    public void OutBanner()
    {
        AdMobAndroid.hideBanner(false);
    }

    public void BannerMake()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            return;
        }
        
        // An ADS_BANNER value of 0, which is also what GetInt returns for a missing key, gives a
        // 320x50 banner; any other value gives a smart banner.
        if (PlayerPrefs.GetInt("ADS_BANNER") == 0)
        {
            AdMobAndroid.createBanner(instance.Banner_Admob_Android, AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopCenter);
        }
        else
        {
            AdMobAndroid.createBanner(instance.Banner_Admob_Android, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
        }        
    }

    public void BannerMake_Destory()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[4] > 0)
        {
            return;
        }

        // The current banner is removed before its replacement is built.
        AdMobAndroid.destroyBanner();
        // ADS_BANNER takes the same mapping as in BannerMake: 0 gives 320x50, any other value a
        // smart banner.
        if (PlayerPrefs.GetInt("ADS_BANNER") != 0)
        {
            AdMobAndroid.createBanner(instance.Banner_Admob_Android, AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter);
        }
        else
        {
            AdMobAndroid.createBanner(instance.Banner_Admob_Android, AdMobAndroidAd.phone320x50, AdMobAdPlacement.TopCenter);
        }
    }
}
