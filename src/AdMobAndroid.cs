/*
 * Wraps the Google Mobile Ads SDK for Android behind AdsProvider. It manages one banner, created
 * on first use, and two interstitials: one shown on entry and one after game over. Two flags
 * record whether each interstitial is on screen, and each ad's close event clears its own flag. If
 * a load of the game-over ad is asked for while that ad is showing, the request is held in
 * shouldLoadAd and AdClosing runs it when the ad closes. CloseVisibleAds removes whichever
 * interstitial is showing and rebuilds the game-over one, so later loads still have a wired-up
 * instance.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobAndroid : AdsProvider {

	private BannerView bannerView;
	private InterstitialAd entryAd;
	private InterstitialAd gameOverAd;

	/// <summary>
	/// Set to true when LoadInterstitialAd arrives while the game-over ad is on screen; AdClosing
	/// reads it to run that load once the ad closes.
	/// </summary>
	private bool shouldLoadAd = true;

	private bool isEntryAdVisible = false;
	private bool isGameOverAdVisible = false;

	public AdMobAndroid() {
		entryAd = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_ENTRY_AD_UNIT");
		gameOverAd = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_GAMEOVER_AD_UNIT");
		// Only the game-over ad is hooked to AdClosing, so the deferred reload applies to it
		// alone.
		gameOverAd.OnAdClosed += AdClosing;
		entryAd.OnAdClosed += (sender, args) => isEntryAdVisible = false;
	}

	private bool IsInternetReachable() {
		return (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
			Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork);
	}

	public void ShowBanner() {
		// Only the first call builds the banner and sends a request; later calls re-show the same
		// banner without loading again.
		if (bannerView == null) {
			// Create a 320x50 banner at the top of the screen.
			bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_BANNER_AD_UNIT", AdSize.Banner, AdPosition.Top);

			// Load a banner ad.
			AdRequest request = new AdRequest.Builder().AddTestDevice("ANDROID_TEST_DEVICE_ID").Build();
			bannerView.LoadAd(request);
		} else {
			bannerView.Show();
		}
	}

	public void HideBanner() {
		if (bannerView != null) {
			bannerView.Hide();
		}
	}

	public void LoadEntryAd() {
		// Load an interstitial ad
		AdRequest request = new AdRequest.Builder().AddTestDevice("ANDROID_TEST_DEVICE_ID").Build();
		entryAd.LoadAd(request);
	}

	public void CancelEntryAd() {
		entryAd.Destroy();
		isEntryAdVisible = false;
	}

	public void ShowEntryAd() {
		entryAd.Show();
		isEntryAdVisible = true;
	}

	public void LoadInterstitialAd() {
		// Loading into the interstitial while it is on screen is postponed: the flag records the
		// request and AdClosing performs it after the close.
		if (isGameOverAdVisible == true) {
			shouldLoadAd = true;
		} else {
			// Load an interstitial ad
			AdRequest request = new AdRequest.Builder().AddTestDevice("ANDROID_TEST_DEVICE_ID").Build();
			gameOverAd.LoadAd(request);

			shouldLoadAd = false;
		}
	}

	public void ShowInterstitialAd() {
		gameOverAd.Show();
		// The flag is set without checking IsLoaded; AdsController checks IsInterstitialAdLoaded
		// before calling this.
		isGameOverAdVisible = true;
	}

	public void ShowAlternativeInterstitialAd() {
	}

	public bool IsEntryAdLoaded() {
		return entryAd.IsLoaded();
	}

	public bool IsInterstitialAdLoaded() {
		return gameOverAd.IsLoaded();
	}

	public bool IsAdVisible() {
		return (isEntryAdVisible == true || isGameOverAdVisible == true);
	}

	/// <summary>
	/// Runs on the game-over ad's close event only; the entry ad's close event clears its own
	/// visible flag.
	/// </summary>
	public void AdClosing(object sender, EventArgs args) {
		isGameOverAdVisible = false;
		if (shouldLoadAd == true) {
			LoadInterstitialAd();
		}
	}

	public void CloseVisibleAds() {
		if (isEntryAdVisible == true) {
			entryAd.Destroy();
		} else if (isGameOverAdVisible == true) {
			// The handler is moved from the destroyed instance to its replacement, so AdClosing
			// stays attached to the live game-over ad.
			gameOverAd.OnAdClosed -= AdClosing;
			gameOverAd.Destroy();
			gameOverAd = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_GAMEOVER_AD_UNIT");
			gameOverAd.OnAdClosed += AdClosing;
		}

		// Both flags are cleared whichever branch ran, so IsAdVisible reports false afterwards.
		isEntryAdVisible = false;
		isGameOverAdVisible = false;
	}
}
