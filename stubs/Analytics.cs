// Stand-ins for the Flurry and Google Analytics plug-ins (analytics services): each event is logged.
using UnityEngine;

public static class FlurryAndroid {
	public static void logEvent(string eventName) { Debug.Log("Flurry logEvent " + eventName); }
}

public class Analytics : MonoBehaviour {
	public static Analytics Instance, gua;
	void Awake() {
		Instance = gua = this;
		DontDestroyOnLoad(gameObject);
	}
	public void sendEventHit(string category, string action, string label, int value) {
		Debug.Log("Analytics sendEventHit " + category + ", " + action + ", " + label + ", " + value);
	}
}
