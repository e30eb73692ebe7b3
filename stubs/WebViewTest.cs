// Stand-in for the more-games web view (no browser here): showing and hiding the page are logged.
using UnityEngine;

public class WebViewTest {
	public static WebViewTest mee = new WebViewTest();
	public static bool ismoreGamesShowing;
	public void myStart() {
		ismoreGamesShowing = true;
		Debug.Log("WebView shows the more-games page");
	}
	public void hidWebView() {
		ismoreGamesShowing = false;
		Debug.Log("WebView hides the more-games page");
	}
	public void myStart2() { Debug.Log("WebView shows the back page"); }
}
