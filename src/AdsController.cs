/*
 * A MonoBehaviour that gates every ad call on gc.Settings.MustShowAds and forwards allowed calls
 * to a platform balancer. Awake reads the game-over settings from PlayerPrefs and starts a WWW
 * download of remote weights when ads are on. It then builds the iOS or Android balancer. Update
 * polls each frame: it shows the banner once after a short delay, and passes the finished download
 * to the balancer's SetProb. On first entry it either tells gc the entry ad is ready, or, once the
 * game leaves the main menu, cancels it and loads the interstitial.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using SimpleJSON;

public class AdsController : MonoBehaviour {

	private const string GAME_OVER_AD_AFTER = "GOAA";
	private const string GAME_OVER_AD_PROB = "GOAP";

	private const string androidProbURL = "https://config.example/BoxJump/json/adbalancer_and_v1.json";
	private const string iOSProbURL = "https://config.example/BoxJump/json/adbalancer_ios_v1.json";

	private string probURL;

	/// <summary>
	/// The download handle is only valid while isLoadingProbs is set; it stays null when ads are
	/// off.
	/// </summary>
	private WWW www;
	private bool isLoadingProbs = false;

	private GameController gc;

	private AdsProvider adsBalancer;

	private float timeToShowBanner;
	/// <summary>
	/// Stays true until the first-entry branch in Update resolves, either by reporting the loaded
	/// entry ad or by cancelling it.
	/// </summary>
	private bool isFirstEntry = true;
	private float showBannerAfter = 0.2f;
	private bool isBannerNotShown = true;

	public bool IsBannerVisible { get; private set; }
	public int GameOverAdAfter { get; private set; }
	public float GameOverAdProb { get; private set; }

	public void Awake() {
		ReadPrefs();

		probURL = (Application.platform == RuntimePlatform.IPhonePlayer) ? iOSProbURL : androidProbURL;

		gc = GetComponent<GameController>();
		if (gc.Settings.MustShowAds == true) {
			// The download starts before adsBalancer is created, but its result is read only in
			// Update, after Awake has created the balancer.
			UpdateRemoteData();
		}
		isFirstEntry = true;

		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			adsBalancer = new AdsBalancerIOS(this.gameObject);
		} else {
			adsBalancer = new AdsBalancerAndroid(this.gameObject);
		}
	}

	/// <summary>
	/// Called from the balancer's SetProb with remote values; the pair replaces the defaults for
	/// MaybeShowGameOverAd.
	/// </summary>
	public void SetAdsShowInof(int gameOverAdAfter, float gameOverAdProb) {
		GameOverAdAfter = gameOverAdAfter;
		GameOverAdProb = gameOverAdProb;

		// WritePrefs does not call Save; the PlayerPrefs.Save in the balancer's SaveProb, which
		// runs right after in SetProb, flushes these keys.
		WritePrefs();
	}

	private void ReadPrefs() {
		// An unset or nonpositive stored threshold means no remote values were saved yet, so both
		// fall back to 20 and 0.2.
		GameOverAdAfter = PlayerPrefs.GetInt(GAME_OVER_AD_AFTER);
		if (0 < GameOverAdAfter) {
			GameOverAdProb = PlayerPrefs.GetFloat(GAME_OVER_AD_PROB);
		} else {
			GameOverAdAfter = 20;
			GameOverAdProb = 0.2f;
		}
	}

	private void WritePrefs() {
		PlayerPrefs.SetInt(GAME_OVER_AD_AFTER, GameOverAdAfter);
		PlayerPrefs.SetFloat(GAME_OVER_AD_PROB, GameOverAdProb);
	}

	public void Start() {
	}

	public void Update() {
		if (isBannerNotShown == true) {
			// Time accumulates until past 0.2 s. At 60 frames per second, each frame adds about
			// 0.0167, so the banner shows on the 13th frame.
			timeToShowBanner += Time.deltaTime;
			if (timeToShowBanner > showBannerAfter) {
				isBannerNotShown = false;
				ShowBanner();
			}
		}

		if (isLoadingProbs == true && www.isDone == true) {
			isLoadingProbs = false;
			// Responses of 10 or fewer characters after trimming are ignored, and the current
			// weights stay.
			if (10 < www.text.Trim().Length) {
				// SetProb is not on AdsProvider, so the concrete balancer type is checked and
				// cast.
				if (adsBalancer is AdsBalancerIOS) {
					((AdsBalancerIOS)adsBalancer).SetProb(JSON.Parse(www.text));
				} else {
					((AdsBalancerAndroid)adsBalancer).SetProb(JSON.Parse(www.text));
				}
			}
		}

		if (isFirstEntry == true && gc.Settings.MustShowAds == true) {
			// If play has left the main menu before the entry ad loaded, the entry ad is cancelled
			// and the interstitial is loaded instead.
			if (gc.State != GameController.GameState.InMainMenu) {
				isFirstEntry = false;
				adsBalancer.CancelEntryAd();
				LoadAd();
			} else if (adsBalancer.IsEntryAdLoaded() == true) {
				isFirstEntry = false;
				gc.FirstAdLoaded();
			}
		}
	}

	private void UpdateRemoteData() {
		www = new WWW(probURL);
		isLoadingProbs = true;

		PlayerPrefs.Save();
	}

	public void ShowBanner() {
		if (IsBannerVisible == false && gc.Settings.MustShowAds == true) {
			IsBannerVisible = true;
			adsBalancer.ShowBanner();
		}
	}

	public void HideBanner() {
		if (IsBannerVisible == true && gc.Settings.MustShowAds == true) {
			IsBannerVisible = false;
			adsBalancer.HideBanner();
		}
	}

	public void LoadEntryAd() {
		if (gc.Settings.MustShowAds == true) {
			adsBalancer.LoadEntryAd();
		}
	}

	public void LoadAd() {
		if (gc.Settings.MustShowAds == true) {
			adsBalancer.LoadInterstitialAd();
		}
	}

	public void ShowEntryAd() {
		if (gc.Settings.MustShowAds == true) {
			if (adsBalancer.IsEntryAdLoaded() == true) {
				adsBalancer.ShowEntryAd();
			}
			LoadAd();
		}
	}

	public void ShowAd() {
		if (gc.Settings.MustShowAds == true) {
			if (adsBalancer.IsInterstitialAdLoaded() == true) {
				// The flag is set before the show call so the game controller knows an ad is
				// coming.
				gc.GameOverAdWillShowInShortly = true;
				adsBalancer.ShowInterstitialAd();
			} else {
				adsBalancer.ShowAlternativeInterstitialAd();
			}
			// After showing, the balancer redraws its provider; an AdMob load while its ad is
			// visible is deferred until close.
			LoadAd();
		}
	}

	public void MaybeShowGameOverAd() {
		// Example: with GameOverAdAfter 20 and GameOverAdProb 0.2, a jump position of 25 gives a
		// one in five chance. A position of 20 does not qualify, because the comparison is strict.
		if (gc.Settings.MustShowAds == true && GameOverAdAfter < gc.GetCurrentJumpPos()) {
			float r = UnityEngine.Random.value;
			if (r < GameOverAdProb) {
				ShowAd();
			}
		}
	}

	private bool IsAdLoaded() {
		if (gc.Settings.MustShowAds == true) {
			return adsBalancer.IsInterstitialAdLoaded();
		} else {
			return false;
		}
	}

	public bool IsAdVisible() {
		if (gc.Settings.MustShowAds == true) {
			return adsBalancer.IsAdVisible();
		} else {
			return false;
		}
	}

	public void CloseVisibleAds() {
		if (gc.Settings.MustShowAds == true) {
			adsBalancer.CloseVisibleAds();
		}
	}
}
