/*
 * Builds the Android-side popup event manager once, at construction. It takes the current Unity
 * activity from UnityPlayer and passes it, with the listener wrapped for Java, to the Java class
 * constructor, then keeps the resulting object.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager {
	internal class LiveOpsPopupEventManagerPlugin
	{
		private AndroidJavaObject popupEventMgrAndroidObject;
		
		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
		{
			AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
			// The argument order, activity then wrapped listener, must match a Java constructor of
			// that class, or the object cannot be created.
			popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", 
				                                                  new object[]{ activity, new AJPLiveOpsPopupUnityEventListener(listener)});
		}
	}
}
