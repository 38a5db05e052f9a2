// Stand-in for the Unity Ads SDK: an ad is always ready, shows nothing and is reported as watched
// to the end (ShowResult.Finished, unless a test says otherwise).
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // What every ad reports at its end; only a test may change it.
        public static ShowResult result = ShowResult.Finished;

        public static void Initialize(string gameId, bool testMode) {
            Debug.Log("Ads: initialised for " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady() {
            return true;
        }

        public static void Show(string placementId, ShowOptions showOptions) {
            Debug.Log("Ads: video " + (placementId ?? "default") + " shown (nothing to see here)");
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}
