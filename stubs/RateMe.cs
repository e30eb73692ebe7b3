// Stand-in for the RateMe plug-in (the device's rate dialog): the dialog is logged, and
// RateClicked / RemindMeClicked stand for its two buttons.
using System;
using UnityEngine;

public static class RateMe {
	static TimeSpan remindMeDelay;
	public static void setRemindMeDelay(TimeSpan delay) { remindMeDelay = delay; }
	public static void askToRate(string appId, string title, string message, string rate, string remind, string cancel) {
		Debug.Log("RateMe askToRate " + appId + ": " + title + " " + message + " [" + rate + "] [" + remind + "] [" + cancel + "] remind in " + remindMeDelay);
	}
}

public static class RateMeListener {
	public static Action OnRateClickedEvent, OnRemindMeClickedEvent;
	public static void RateClicked() { OnRateClickedEvent?.Invoke(); }
	public static void RemindMeClicked() { OnRemindMeClickedEvent?.Invoke(); }
}
