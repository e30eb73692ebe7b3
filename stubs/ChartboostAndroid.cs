// Stand-in for the Chartboost Android plug-in (ad service): no ads are fetched; it logs and raises
// the cache and finish events.
using System;
using UnityEngine;

public static class ChartboostAndroid {
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) {
		Debug.Log("Chartboost init " + appId);
	}
	public static void cacheInterstitial(string location) {
		Debug.Log("Chartboost cacheInterstitial " + location);
		ChartboostAndroidManager.didCacheInterstitialEvent?.Invoke(location);
	}
	public static void showInterstitial(string location) {
		Debug.Log("Chartboost showInterstitial " + location);
		ChartboostAndroidManager.didFinishInterstitialEvent?.Invoke(location);
	}
}

public static class ChartboostAndroidManager {
	public static Action<string> didCacheInterstitialEvent, didFinishInterstitialEvent;
}
