// Stand-in for the AdMob Android plug-in (ad service): no ads are fetched; it logs and keeps the
// state of one interstitial.
using System;
using UnityEngine;

public static class AdMobAndroid {
	static bool loaded;
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
	public static void requestInterstital(string adUnitId) {
		Debug.Log("AdMob requestInterstital " + adUnitId);
		loaded = true;
	}
	public static bool isInterstitalReady() { return loaded; }
	public static void displayInterstital() {
		if (!loaded) {
			Debug.Log("AdMob displayInterstital: none loaded");
			return;
		}
		loaded = false;
		Debug.Log("AdMob displayInterstital");
		AdMobAndroidManager.interstitialDismissingScreenEvent?.Invoke();
	}
}

public static class AdMobAndroidManager {
	public static Action<string> failedToReceiveAdEvent;
	public static Action interstitialDismissingScreenEvent;
}
