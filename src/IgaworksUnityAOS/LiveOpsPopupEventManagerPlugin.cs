/*
 * Creates the Android-side LiveOps popup event manager, passing it the current Unity activity and
 * a Java proxy that wraps the given Unity listener.
 */
using UnityEngine;

namespace IgaworksUnityAOS {
	internal class LiveOpsPopupEventManagerPlugin
	{
		private AndroidJavaObject popupEventMgrAndroidObject;

		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
		{
			AndroidJavaClass androidManager = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject mainActivity = androidManager.GetStatic<AndroidJavaObject>("currentActivity");

			popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", mainActivity, new AJPLiveOpsPopupUnityEventListener(listener));
		}
	}
}
