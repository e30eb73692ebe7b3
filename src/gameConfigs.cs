/*
 * A game-wide controller that survives scene loads, seeds default purchase, unlock and coin values
 * into PlayerPrefs, then opens the NewMenu scene. On mobile builds Start also subscribes handlers
 * for AdMob, Chartboost and rate-dialog events. Other scripts call runActions with a page name; it
 * logs analytics and passes the matching action list from LoadXML to loadActions, which shows
 * interstitials, a rating prompt or a promo prefab. Static click flags keep store and promo links
 * from reopening within a session, and Update polls the Escape key to hide or show the web view.
 */
using UnityEngine;
using System.Collections.Generic;

public class gameConfigs : MonoBehaviour {
	public static bool isLoggedinOnFacebook = false;
	public static bool haspublishpermissions = false;
	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their own Start onward.
	/// </summary>
	public static gameConfigs mee;
	static AndroidJavaObject pushwoosh;
	public static bool rateClickedOnce = false;
	public static bool promoteClickOnce = false;
	static bool mgClickedOnce = false;
	static bool FbClickedOnce = false;
	static bool buyProClickedOnce = false;
	static bool gamePromoClickedOnce = false;
	static bool gamePromoClickedOnce2 = false;
	int k;
	string action = string.Empty;
    /// <summary>
    /// Counts every showAdMobAd call that passes the timer and NoAds checks, whichever network ends
    /// up shown; nothing in this file resets it.
    /// </summary>
    public static int adMobsCount = 0;
    public static float adShownAt = -120;
    /// <summary>
    /// This and AdMobReqDone are written by interstitialDismissingScreenEvent when an AdMob
    /// interstitial closes.
    /// </summary>
    public static float delaytoAdMobReq = 0;
    public static bool rated = false;
    /// <summary>
    /// Set true by forRateCheck when Escape is pressed and cleared again by either rate-dialog
    /// callback.
    /// </summary>
    public static bool backClicked = false;


    public static string APP_ID = "com.calvivia.CityRacer3D";

    public static bool AdMobReqDone = true;
	void Awake(){
		// Keeps this object, with its Update polling and event subscriptions, alive after Start
		// switches to NewMenu.
		DontDestroyOnLoad(gameObject);
		print("AWAke function called in gameconfigs");
		
		mee = this;
	}

	void Start(){

		// Ad and rating handlers are subscribed only on mobile, and runActions returns early off
		// mobile, so desktop runs never touch these plugins.
		if (LoadXML.ForMobile) {
						AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");

						AdMobAndroidManager.failedToReceiveAdEvent += failedToReceiveAdEvent;
        		AdMobAndroidManager.interstitialDismissingScreenEvent += interstitialDismissingScreenEvent;

						ChartboostAndroid.init(LoadXML.CHARTBOOST_ID,LoadXML.CHARTBOOST_ID2,true);
						ChartboostAndroid.cacheInterstitial( "splash-screen" );
						ChartboostAndroidManager.didCacheInterstitialEvent += didCacheInterstitialEvent;
        		ChartboostAndroidManager.didFinishInterstitialEvent += didFinishInterstitialEvent;

                RateMeListener.OnRateClickedEvent += OnRateClicked;
                RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
                // With a one-second remind delay, choosing Remind Me allows the prompt to be
                // raised again almost at once.
                RateMe.setRemindMeDelay(new System.TimeSpan(0, 0, 0, 1));

				}
		// Each block writes a default only when its key is absent, so a returning player's saved
		// values survive restarts. Flags are stored as the strings "true" and "false". NoAds
		// defaults to "true", which makes both showAdMobAd and the Chartboost action skip ads on a
		// fresh install.
		if (!PlayerPrefs.HasKey(gameEnum.NoAds)) {
			PlayerPrefs.SetString(gameEnum.NoAds, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.miniPack)) {
			PlayerPrefs.SetString(gameEnum.miniPack, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.boosterPack)) {
			PlayerPrefs.SetString(gameEnum.boosterPack, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.proPack)) {
			PlayerPrefs.SetString(gameEnum.proPack, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.superPack)) {
			PlayerPrefs.SetString(gameEnum.superPack, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.megaPack)) {
			PlayerPrefs.SetString(gameEnum.megaPack, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.ultraPack)) {
			PlayerPrefs.SetString(gameEnum.ultraPack, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.hugePack)) {
			PlayerPrefs.SetString(gameEnum.hugePack, "false");
		}
		// The item with index 0 of each group (car, paint, rim, tattoo) starts as "true" and the
		// rest as "false".
		if (!PlayerPrefs.HasKey(gameEnum.car0)) {
			PlayerPrefs.SetString(gameEnum.car0, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car1)) {
			PlayerPrefs.SetString(gameEnum.car1, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car2)) {
			PlayerPrefs.SetString(gameEnum.car2, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car3)) {
			PlayerPrefs.SetString(gameEnum.car3, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car4)) {
			PlayerPrefs.SetString(gameEnum.car4, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car5)) {
			PlayerPrefs.SetString(gameEnum.car5, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car6)) {
			PlayerPrefs.SetString(gameEnum.car6, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car7)) {
			PlayerPrefs.SetString(gameEnum.car7, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car8)) {
			PlayerPrefs.SetString(gameEnum.car8, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car9)) {
			PlayerPrefs.SetString(gameEnum.car9, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car10)) {
			PlayerPrefs.SetString(gameEnum.car10, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car11)) {
			PlayerPrefs.SetString(gameEnum.car11, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car12)) {
			PlayerPrefs.SetString(gameEnum.car12, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car13)) {
			PlayerPrefs.SetString(gameEnum.car13, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.car14)) {
			PlayerPrefs.SetString(gameEnum.car14, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.TotalCoins)) {
			// Starting coin balance for a fresh install; later launches keep whatever balance is
			// saved.
			PlayerPrefs.SetInt(gameEnum.TotalCoins, 7777777);
		}
		if (!PlayerPrefs.HasKey(gameEnum.Noofplays)) {
			PlayerPrefs.SetInt(gameEnum.Noofplays, 0);
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint0)) {
			PlayerPrefs.SetString(gameEnum.Paint0, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint1)) {
			PlayerPrefs.SetString(gameEnum.Paint1, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint2)) {
			PlayerPrefs.SetString(gameEnum.Paint2, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint3)) {
			PlayerPrefs.SetString(gameEnum.Paint3, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint4)) {
			PlayerPrefs.SetString(gameEnum.Paint4, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint5)) {
			PlayerPrefs.SetString(gameEnum.Paint5, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint6)) {
			PlayerPrefs.SetString(gameEnum.Paint6, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint7)) {
			PlayerPrefs.SetString(gameEnum.Paint7, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Paint8)) {
			PlayerPrefs.SetString(gameEnum.Paint8, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim0)) {
			PlayerPrefs.SetString(gameEnum.Rim0, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim1)) {
			PlayerPrefs.SetString(gameEnum.Rim1, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim2)) {
			PlayerPrefs.SetString(gameEnum.Rim2, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim3)) {
			PlayerPrefs.SetString(gameEnum.Rim3, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim4)) {
			PlayerPrefs.SetString(gameEnum.Rim4, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim5)) {
			PlayerPrefs.SetString(gameEnum.Rim5, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim6)) {
			PlayerPrefs.SetString(gameEnum.Rim6, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim7)) {
			PlayerPrefs.SetString(gameEnum.Rim7, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Rim8)) {
			PlayerPrefs.SetString(gameEnum.Rim8, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo0)) {
			PlayerPrefs.SetString(gameEnum.Tatoo0, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo1)) {
			PlayerPrefs.SetString(gameEnum.Tatoo1, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo2)) {
			PlayerPrefs.SetString(gameEnum.Tatoo2, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo3)) {
			PlayerPrefs.SetString(gameEnum.Tatoo3, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo4)) {
			PlayerPrefs.SetString(gameEnum.Tatoo4, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo5)) {
			PlayerPrefs.SetString(gameEnum.Tatoo5, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo6)) {
			PlayerPrefs.SetString(gameEnum.Tatoo6, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo7)) {
			PlayerPrefs.SetString(gameEnum.Tatoo7, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Tatoo8)) {
			PlayerPrefs.SetString(gameEnum.Tatoo8, "false");
		}
		print(PlayerPrefs.GetString(gameEnum.car0) + " : enums bb 2  : " + PlayerPrefs.GetString(gameEnum.car1));

		// These two keys hold '_'-separated name lists that moregamesBtn reads and extends; each
		// is seeded with a single entry.
		if (!PlayerPrefs.HasKey("newgamename")) {
			PlayerPrefs.SetString("newgamename", "somegame");
		}
		if (!PlayerPrefs.HasKey("oldgames")) {
			PlayerPrefs.SetString("oldgames", "alloldgames");
		}

		// Runs after all defaults are written, so the menu scene finds every key present; the
		// print after it still runs within this same Start call.
		Application.LoadLevel("NewMenu");	
		
		print(PlayerPrefs.GetString(gameEnum.car0) + " : enums bb 3  : " + PlayerPrefs.GetString(gameEnum.car1));
	}

	private void ResetAllPlayerPrefs(){
	}

	private void UnlockAllPlayerPrefs(){
	}

	void didCacheInterstitialEvent( string location )
	{
		Debug.Log( "didCacheInterstitialEvent: " + location );
	}
	
	
	void didFinishInterstitialEvent( string param )
	{
		Debug.Log( "didFinishInterstitialEvent: " + param );
	}

	/// <summary>
	/// Clears the click guards so the links can open again; OnDisable calls it. promoteClickOnce is
	/// not cleared here.
	/// </summary>
	public static void resetAll(){
		rateClickedOnce = false;
		mgClickedOnce = false;
		FbClickedOnce = false;
		buyProClickedOnce = false;
		gamePromoClickedOnce = false;
		gamePromoClickedOnce2 = false;
	}

//****** Post on Facebook **********//
	public static void postOnFacebook(){
		// Depends on Facebook_Temp.fbTemp being set before this static method is called.
		Facebook_Temp.fbTemp.CallFBLogin ();

	}



	/// <summary>
	/// A non-null error is logged as an error; otherwise the result object is logged through the
	/// Prime31 helper.
	/// </summary>
	public static void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Prime31.Utils.logObject( result );
		}
	}

	public static void moreGames(){
		// moregamesBtn calls this on click; it opens the web view through WebViewTest.mee whenever
		// mgClickedOnce is false.
		if (!mgClickedOnce) {
			WebViewTest.mee.myStart();
		}
	}

	public static void rateUs(){
		// Opens the store page only on the first call; later calls do nothing until resetAll
		// clears the flag.
		if (!rateClickedOnce) {

			Application.OpenURL("market://details?id=com.calvivia.CityRacer3D");
			
			rateClickedOnce = true;
		}
	}

	public static void buyPro(){
		// Uses the same store page as rateUs but has its own guard, so each can open it once.
		if (!buyProClickedOnce) {
			
			Application.OpenURL("market://details?id=com.calvivia.CityRacer3D");

			buyProClickedOnce = true;
		}
	}

	public static void promoUs(){
		if (!promoteClickOnce) {
			
			// The target link comes from LoadXML.imgLinkTo.
			Application.OpenURL(LoadXML.imgLinkTo);

			promoteClickOnce = true;
		}
	}

	private void failedToReceiveAdEvent( string error )
	{
	}
	
	void interstitialDismissingScreenEvent(){
		// Records when the interstitial closed and marks the request as not done.
		delaytoAdMobReq = Time.time;
		gameConfigs.AdMobReqDone = false;
		Debug.Log( "interstitialDismissingScreenEvent" );
	}

	void showAdMobAd(){
		// adShownAt starts at -120, so a first call right after launch passes whenever AdmobTimer
		// is at most 120. If AdmobTimer is 60 and the last display was at 100, the next is allowed
		// after 160.
		if (Time.time > adShownAt + LoadXML.AdmobTimer) {
			// Ads show only when the NoAds value is anything other than "true"; otherwise neither
			// branch runs and adMobsCount does not grow.
			if(!(PlayerPrefs.GetString(gameEnum.NoAds)== "true")){
			// With AdmobMaxReq at 3, calls made while the count is 0 to 3 show AdMob; from the
			// fifth call on, the count is 4 or more and Chartboost is used.
			if (adMobsCount > LoadXML.AdmobMaxReq){
				// This branch leaves adShownAt unchanged, so the timer check stays open for later
				// calls.
				ChartboostAndroid.showInterstitial( "splash-screen" );	
			}else{
				adShownAt = Time.time;
				AdMobAndroid.displayInterstital ();

				if (Analytics.Instance)
					Analytics.gua.sendEventHit("pages", "Admobt displayedInterstital", null,-1);
			}
			adMobsCount++;
			print("adMobsCount"+adMobsCount);
		}
		}
	}

	private void forRateCheck(){
		// Polled every frame from Update. Escape first closes the more-games web view if it is
		// showing; otherwise it calls myStart2 instead.
		if (Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("unity Clicked...onEscp");
			gameConfigs.backClicked = true;
			if (WebViewTest.ismoreGamesShowing){
				Debug.Log("unity Hidinggg clicked hidWebView");
				WebViewTest.mee.hidWebView();
			}else{
					Debug.Log("unity EEEEEEEEEEEEEscape clicked");
				
				WebViewTest.mee.myStart2();
			}
		}
	}
	/// <summary>
	/// Rate-dialog callbacks, subscribed in Start on mobile; both clear backClicked.
	/// </summary>
	public void OnRateClicked() {
		gameConfigs.backClicked = false;
		Debug.Log( "RateMePluginExample - Rate button clicked" );
	}
	public void OnRemindMeClicked() {
		
		Debug.Log( "Rate RemindMe button clicked backClicked" + gameConfigs.backClicked.ToString() );
		gameConfigs.backClicked = false;
	}

	void OnDisable(){
		resetAll();
	}

	void Update(){
		forRateCheck();
	}

	/// <summary>
	/// Compares action with the page names from LoadXML; each known page runs its own action list.
	/// Any other name is sent to Flurry as "Action_&lt;action&gt;_&lt;levelNo&gt;", so action
	/// "shop" with level 3 gives "Action_shop_3". Google Analytics hits are sent only when
	/// Analytics.Instance is present.
	/// </summary>
	public void runActions(string action,int levelNo){

		if (!LoadXML.ForMobile) {
			print ("runActions..You Don't Have Mobile..?");
			return;		
		}


						
		
		print ("Unittyy Running ADActions" + action);
	


		if (action == LoadXML.MENU_page){
			loadActions(LoadXML.MENUfs);
			FlurryAndroid.logEvent("Menu");
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "Menu", null, -1);
			}
		}
		else if (action == LoadXML.INGAME_page) {
			// A new interstitial is requested only when none is ready, and the InGame events are
			// logged only in that case, while the in-game action list runs either way.
			if (!AdMobAndroid.isInterstitalReady()) {
				print ("balatm InGame request Add..");
				AdMobAndroid.requestInterstital (LoadXML.ADMOB_ID);	
				FlurryAndroid.logEvent("InGame "+levelNo);
				if (Analytics.Instance) {
					Analytics.gua.sendEventHit ("pages", "InGame " + levelNo, null, -1);
				}
			}
			loadActions(LoadXML.INGAMEfs);
		}
		else if (action == LoadXML.LEVELCOMPLETE_page) {
			loadActions(LoadXML.LEVELCOMPLETEfs);	
			FlurryAndroid.logEvent("LevelComplete " + levelNo);
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "LevelComplete " + levelNo, null, -1);
			}
		}
		else if (action == LoadXML.LEVELFAIL_page) {
			loadActions(LoadXML.LEVELFAILfs);
			FlurryAndroid.logEvent("LevelFail "+levelNo);
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("pages", "LevelFail " + levelNo, null, -1);
			}
		}
		else{
			FlurryAndroid.logEvent("Action_"+action+"_"+levelNo);
			if (Analytics.Instance) {
				Analytics.gua.sendEventHit ("Action ", action, null, -1);
			}
		}
	}
	/// <summary>
	/// Reuses the fields k and action rather than locals, so the action field holds the last
	/// entry after the loop. Inside runActions, its parameter of the same name hides that field.
	/// </summary>
	void loadActions(List<string> allActions){
		// Actions run in list order, and names that match none of the four known actions are
		// skipped.
		for (k=0; k<allActions.Count; k++) {
			action = allActions [k];
			Debug.Log ("unity Run Action****************" + action);
			if (action == LoadXML.ACTION_Admob) {
					showAdMobAd ();
			} else if (action == LoadXML.ACTION_Chart) {
					// The Chartboost action shows only once MenuPage.showedtimes exceeds 2 and
					// NoAds is not "true".
					if (MenuPage.showedtimes > 2 && PlayerPrefs.GetString (gameEnum.NoAds) != "true") {
						ChartboostAndroid.showInterstitial ("splash-screen");	
					}
			} else if (action == LoadXML.ACTION_Rate) {				
						RateMe.askToRate(APP_ID, "Congratulationsss..", "Please rate Archery 3D and Play Next Level!", "Rate", null, "Cancle");
			} else if (action == LoadXML.ACTION_Promo) {
					print ("can load Promo Img");

					// A new PromoSet instance is created each time this action appears in a list.
					Instantiate (Resources.Load ("PromoSet"));
			}
			
		}
	}
}
