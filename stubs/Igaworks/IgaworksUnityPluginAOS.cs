// Stand-in for the IGAWorks Android plugin (Adpopcorn offerwall, coupons, Adbrix analytics): the
// offerwall shows nothing and closes, no reward is ever pending, the coupon service refuses every
// coupon, and analytics events are printed.
using UnityEngine;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS : MonoBehaviour
    {
        public delegate void onSendCouponSucceed(string msg, int itemKey, string itemName, long quantity);
        public delegate void onSendCouponFailed(string msg);
        public delegate void onClosedOfferwallPage();
        public delegate void onGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey);
        public delegate void onDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey);

        public static onSendCouponSucceed OnSendCouponSucceed;
        public static onSendCouponFailed OnSendCouponFailed;
        public static onClosedOfferwallPage OnClosedOfferwallPage;
        public static onGetRewardInfo OnGetRewardInfo;
        public static onDidGiveRewardItemRequestResult OnDidGiveRewardItemRequestResult;

        public static void InitPlugin() {
            Debug.Log("IGAWorks: plugin started");
        }

        public static class Common
        {
            public static void startApplication() {
                Debug.Log("IGAWorks: application started");
            }
        }

        public static class Adpopcorn
        {
            static bool offerwallListener;
            static bool rewardListener;

            public static void setClientRewardEventListener() {
                rewardListener = true;
            }

            public static void setAdpopcornOfferwallEventListener() {
                offerwallListener = true;
            }

            public static void openOfferwall() {
                Debug.Log("Adpopcorn: offerwall opened, no offers here");
                if (offerwallListener && OnClosedOfferwallPage != null) OnClosedOfferwallPage();
            }

            // No campaign is ever completed here, so there is no reward to hand out.
            public static void getClientPendingRewardItems() {
                if (rewardListener) Debug.Log("Adpopcorn: no pending rewards");
            }

            public static void didGiveRewardItem(string cv, string rewardkey) {
                if (rewardListener && OnDidGiveRewardItemRequestResult != null) OnDidGiveRewardItemRequestResult(false, rewardkey);
            }
        }

        public static class Coupon
        {
            public static void showCouponDialog(bool useDialog) {
                if (OnSendCouponFailed != null) OnSendCouponFailed("coupons cannot be redeemed here");
            }
        }

        public static class Adbrix
        {
            public static void firstTimeExperience(string activityName) {
                Debug.Log("Adbrix: first time experience " + activityName);
            }

            public static void retention(string activityName) {
                Debug.Log("Adbrix: retention " + activityName);
            }

            public static void buy(string productName) {
                Debug.Log("Adbrix: buy " + productName);
            }
        }
    }
}
