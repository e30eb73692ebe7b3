/*
 * Runs the game's scripts through the stub player under xUnit. Each test gets a new instance,
 * whose constructor clears objects, time, keys and saved prefs, registers the scenes, and
 * redirects standard output and error into writers that the assertions search. Tests load scenes,
 * play fixed-step frames, press keys, tap objects and call game statics directly, then check
 * prefs, live objects and counted log lines. Parallel runs are disabled because the player, the
 * prefs file, the console and the game's static fields are shared across the process and are not
 * all reset between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// log receives Debug.Log output and errors receives Debug.LogError output. Both gather
	/// everything logged since the constructor, including the StartGame run.
	/// </summary>
	StringWriter log = new StringWriter(), errors = new StringWriter();

	public GameTests() {
		UnityPlayer.Reset();
		Program.RegisterScenes();
		Console.SetOut(log);
		Console.SetError(errors);
	}

	/// <summary>
	/// Counts non-overlapping occurrences: text found twice splits the log into 3 pieces, giving 2.
	/// </summary>
	int Count(string text) { return log.ToString().Split(text).Length - 1; }

	// Loads the first scene and plays until the menu has started.
	void StartGame() {
		UnityPlayer.Load("Start");
		UnityPlayer.Play(2 * UnityPlayer.Step);
	}

	void OpenMenu() {
		UnityPlayer.Load("NewMenu");
		// Load builds the menu at once, and the single frame then runs its Start.
		UnityPlayer.Play(UnityPlayer.Step);
	}

	[Fact]
	public void StartSeedsDefaultsKeepsSavedValuesAndOpensTheMenu() {
		// Saved before StartGame to check that the seeded defaults leave existing keys unchanged.
		PlayerPrefs.SetString(gameEnum.car1, "true");
		StartGame();
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car0));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Tatoo8));
		Assert.Equal("7777777", PlayerPrefs.GetString(gameEnum.TotalCoins));
		Assert.True(GameObject.Find("MenuPage"));
		Assert.Contains("Chartboost cacheInterstitial splash-screen", log.ToString());
	}

	[Fact]
	public void LoadingScreenCountsDotsSpinsAndFadesTheLogos() {
		UnityPlayer.Load("Loading");
		TextMesh text = GameObject.Find("loadingTxt").GetComponent<TextMesh>();
		Func<string, float> alpha = name => GameObject.Find(name).renderer.material.color.a;
		Assert.Equal("Loading.", text.text);
		Assert.Equal(0, alpha("timuzlogo"));
		UnityPlayer.Play(1);
		Assert.Equal("Loading..", text.text);
		// −3 / Step is −96, which is 32 frames of −3 degrees, matching the 32 frames of Play(1).
		// The stub does not wrap angles.
		Assert.Equal(-3 / UnityPlayer.Step, GameObject.Find("loading").transform.eulerAngles.z);
		UnityPlayer.Play(0.5f);
		Assert.Equal("Loading...", text.text);
		Assert.Equal(0, alpha("plystore"));
		UnityPlayer.Play(0.5f);
		Assert.Equal("Loading.", text.text);
		// After 2 seconds the first logo is partway through its fade, and after 4 seconds it is
		// fully opaque.
		Assert.True(alpha("timuzlogo") < 1);
		UnityPlayer.Play(2);
		Assert.Equal(1, alpha("timuzlogo"));
		// FindAndFit makes the inset 800 by 480, the stub's fixed screen size.
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), GameObject.Find("loadingBg").guiTexture.pixelInset);
	}

	[Fact]
	public void EachMenuOpeningCountsAndRunsTheMenuActions() {
		StartGame();
		// showedtimes is static and survives from earlier tests, so the check is relative.
		int shown = MenuPage.showedtimes;
		OpenMenu();
		Assert.Equal(shown + 1, MenuPage.showedtimes);
		// Two is the sum of the menu opening inside StartGame and this one.
		Assert.Equal(2, Count("Flurry logEvent Menu"));
		Assert.Equal(2, Count("RateMe askToRate"));
	}

	[Fact]
	public void PageActionsFollowThePlatformAndThePage() {
		StartGame();
		// If the AdMob stub holds a loaded interstitial, this shows it and clears the stub's flag.
		if (AdMobAndroid.isInterstitalReady()) AdMobAndroid.displayInterstital();
		LoadXML.ForMobile = false;
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 1);
		Assert.Equal(1, Count("RateMe askToRate"));
		LoadXML.ForMobile = true;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 2);
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 3);
		Assert.Equal(1, Count("AdMob requestInterstital"));
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, 4);
		Assert.Equal(2, Count("RateMe askToRate"));
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, 5);
		// The stub's Instantiate names the copy with "(Clone)".
		Assert.True(GameObject.Find("PromoSet(Clone)"));
		gameConfigs.mee.runActions("Shop", 6);
		// Running an unlisted page still logs an event built from the page name and the number.
		Assert.Contains("Flurry logEvent Action_Shop_6", log.ToString());
	}

	[Fact]
	public void AdMobAdsWaitForTheirTimerAndPastTheirCountGoToChartboost() {
		StartGame();
		// Starts at the request limit, with the last ad shown 120 seconds before time zero.
		gameConfigs.adMobsCount = LoadXML.AdmobMaxReq;
		gameConfigs.adShownAt = -120;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(LoadXML.AdmobMaxReq, gameConfigs.adMobsCount);
		PlayerPrefs.SetString(gameEnum.NoAds, "false");
		gameConfigs.AdMobReqDone = true;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		// The line end after the name keeps ": none loaded" lines out of the count.
		Assert.Equal(1, Count("AdMob displayInterstital\n"));
		Assert.False(gameConfigs.AdMobReqDone);
		// With AdmobTimer at 60, this puts the gap since the last ad exactly at the timer, and the
		// count passes the limit by one.
		gameConfigs.adShownAt = Time.time - LoadXML.AdmobTimer;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(LoadXML.AdmobMaxReq + 1, gameConfigs.adMobsCount);
		// One more second past the timer now yields a Chartboost show and no second AdMob display.
		gameConfigs.adShownAt -= 1;
		gameConfigs.mee.runActions(LoadXML.INGAME_page, 1);
		Assert.Equal(1, Count("AdMob displayInterstital\n"));
		Assert.Equal(1, Count("Chartboost showInterstitial"));
	}

	[Fact]
	public void ChartboostActionWaitsForTheThirdMenuOpening() {
		StartGame();
		PlayerPrefs.SetString(gameEnum.NoAds, "false");
		// Resets the shared static so the third opening below really is the third.
		MenuPage.showedtimes = 0;
		OpenMenu();
		OpenMenu();
		Assert.Equal(0, Count("Chartboost showInterstitial"));
		OpenMenu();
		Assert.Equal(1, Count("Chartboost showInterstitial"));
	}

	[Fact]
	public void StoreLinksOpenOnceUntilResetAllButPromoOnlyOnce() {
		StartGame();
		gameConfigs.resetAll();
		// Four calls to rateUs and buyPro open the store twice. After Quit sends OnDisable, two
		// more calls open it twice again, while the promo link opens only once in all.
		gameConfigs.promoteClickOnce = false;
		for (int i = 0; i < 2; i++) {
			gameConfigs.rateUs();
			gameConfigs.buyPro();
			gameConfigs.promoUs();
		}
		Assert.Equal(2, Count("OpenURL market://details?id=com.calvivia.CityRacer3D"));
		Assert.Equal(1, Count("OpenURL " + LoadXML.imgLinkTo));
		UnityPlayer.Quit();
		gameConfigs.rateUs();
		gameConfigs.buyPro();
		gameConfigs.promoUs();
		Assert.Equal(4, Count("OpenURL market://details?id=com.calvivia.CityRacer3D"));
		Assert.Equal(1, Count("OpenURL " + LoadXML.imgLinkTo));
	}

	[Fact]
	public void MoreGamesBadgeCountsNewGamesAndATapClearsIt() {
		StartGame();
		GUITexture badge = GameObject.Find("moregames").guiTexture;
		Assert.Equal("m1", badge.texture.name);
		// Five underscore-separated names are saved. After two openings the badge shows m5, and
		// the shipped game name has been appended only once.
		PlayerPrefs.SetString("newgamename", "a_b_c_d_e");
		OpenMenu();
		OpenMenu();
		badge = GameObject.Find("moregames").guiTexture;
		Assert.Equal("m5", badge.texture.name);
		Assert.Equal("a_b_c_d_e_" + LoadXML.newgamename, PlayerPrefs.GetString("newgamename"));
		WebViewTest.ismoreGamesShowing = false;
		// The tap sends OnMouseDown to moregames. This resets the badge, marks the prefs, moves
		// the names into oldgames and shows the web view.
		UnityPlayer.Tap("moregames");
		Assert.Equal("m", badge.texture.name);
		Assert.Equal("newgms", PlayerPrefs.GetString("newgamename"));
		Assert.EndsWith("_a_b_c_d_e_" + LoadXML.newgamename, PlayerPrefs.GetString("oldgames"));
		Assert.True(WebViewTest.ismoreGamesShowing);
		// Once oldgames no longer matches the shipped name, the next opening shows m1 again.
		PlayerPrefs.SetString("oldgames", LoadXML.newgamename + "2");
		OpenMenu();
		Assert.Equal("m1", GameObject.Find("moregames").guiTexture.texture.name);
	}

	[Fact]
	public void BackHidesMoreGamesElseShowsTheBackPageAndRateButtonsClearIt() {
		StartGame();
		WebViewTest.mee.myStart();
		// The key is held for the next frame, so the single step below sees GetKeyDown true for
		// exactly one frame.
		UnityPlayer.Press(KeyCode.Escape);
		UnityPlayer.Play(UnityPlayer.Step);
		Assert.False(WebViewTest.ismoreGamesShowing);
		Assert.Equal(0, Count("WebView shows the back page"));
		Assert.True(gameConfigs.backClicked);
		// With the web view already hidden, a second back press shows the back page instead.
		UnityPlayer.Press(KeyCode.Escape);
		UnityPlayer.Play(UnityPlayer.Step);
		Assert.Equal(1, Count("WebView shows the back page"));
		// Either rate button clears backClicked.
		RateMeListener.RateClicked();
		Assert.False(gameConfigs.backClicked);
		gameConfigs.backClicked = true;
		RateMeListener.RemindMeClicked();
		Assert.False(gameConfigs.backClicked);
	}

	[Fact]
	public void LoadXMLReadsTheShippedSettings() {
		// No scene is being built here, so AddComponent runs Awake at once.
		new GameObject("LoadXML").AddComponent<LoadXML>();
		Assert.True(LoadXML.ForMobile);
		// These shipped values are the ones that the AdMob test's timer and limit arithmetic
		// relies on.
		Assert.Equal(60, LoadXML.AdmobTimer);
		Assert.Equal(3, LoadXML.AdmobMaxReq);
		Assert.Equal(new[] { LoadXML.ACTION_Chart, LoadXML.ACTION_Rate }, LoadXML.MENUfs);
		Assert.Equal(new[] { LoadXML.ACTION_Admob }, LoadXML.INGAMEfs);
		Assert.Equal(new[] { LoadXML.ACTION_Admob, LoadXML.ACTION_Promo }, LoadXML.LEVELCOMPLETEfs);
		Assert.Equal(new[] { LoadXML.ACTION_Admob, LoadXML.ACTION_Rate }, LoadXML.LEVELFAILfs);
	}

	[Fact]
	public void FacebookPostReachesTheLoginAndResultsAreLogged() {
		gameConfigs.postOnFacebook();
		Assert.Contains("Facebook login requested", log.ToString());
		// An error goes to standard error, and a result object is logged as JSON.
		gameConfigs.completionHandler("denied", null);
		gameConfigs.completionHandler(null, new { id = 5 });
		Assert.Equal("denied", errors.ToString().Trim());
		Assert.Contains("{\"id\":5}", log.ToString());
	}

	[Fact]
	public void AllPathsSetsMeeInStart() {
		AllPaths paths = new GameObject("paths").AddComponent<AllPaths>();
		// Set after Awake has already run, but before the first frame calls Start, which sets mee.
		paths.AllPaths_go = new GameObject[0];
		UnityPlayer.Play(UnityPlayer.Step);
		Assert.Same(paths, AllPaths.mee);
	}
}
