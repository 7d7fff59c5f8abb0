/*
 * The iOS version of the balancer, built on AdMobIOS. It uses the same PlayerPrefs keys and the
 * same remote JSON layout. Each pair of weights is normalized to sum to 1. One Random.value draw
 * per choice decides between AdMob and the DravodexAds component. AdsProvider calls go to the
 * provider currently chosen for that ad kind. The entry provider is redrawn only when it has
 * nothing loaded. The interstitial provider is redrawn after each show, and also when nothing is
 * loaded.
 */
using UnityEngine;
using SimpleJSON;

public class AdsBalancerIOS : AdsProvider {

	/// <summary>
	/// PlayerPrefs.GetInt gives 0 when this key is missing, which LoadProb treats as a first run.
	/// </summary>
	private const string NOT_FIRST_TIME = "notFirstTime";
	private const string ADMOB_ENTRY_PROB = "admobEntryProb";
	private const string ADMOB_INTERSTITIAL_PROB = "admobInterstitialProb";
	private const string ADMOB_BANNER_PROB = "admobBannerProb";
	private const string DRAVODEX_ENTRY_PROB = "dravodexEntryProb";
	private const string DRAVODEX_INTERSTITIAL_PROB = "dravodexInterstitialProb";

	private AdsProvider admob, dravodex;
	/// <summary>
	/// Forwarding targets per ad kind; the banner one stays AdMob because ChooseBannerAdProvider
	/// leaves it unchanged.
	/// </summary>
	private AdsProvider currEntryAdProvider, currInterstitialAdProvider, currentBannerAdProvider;

	/// <summary>
	/// With the interstitial default of 0.01 for dravodex, normalizing gives AdMob about 0.990 (1 /
	/// 1.01).
	/// </summary>
	private float admobEntryProb = 1.0f, admobIntProb = 1.0f, admobBannerProb = 1.0f;
	private float dravodexEntryProb, dravodexIntProb = 0.01f;

	public AdsBalancerIOS(GameObject gameObject) {
		admob = new AdMobIOS();
		// Requires a scene object tagged DRAVODEX_ADS carrying DravodexAds at construction time.
		dravodex = GameObject.FindGameObjectWithTag("DRAVODEX_ADS").GetComponent<DravodexAds>();

		// Initial targets, so forwarding works even before any weights are read.
		currEntryAdProvider = admob;
		currInterstitialAdProvider = admob;
		currentBannerAdProvider = admob;

		// Stored weights are loaded first so that ChooseEntryAdProvider draws against them.
		LoadProb();
		ChooseEntryAdProvider();
		ChooseBannerAdProvider();
	}

	private void LoadProb() {
		// On a missing flag the defaults are saved unnormalized; otherwise the stored values are
		// read and normalized.
		if (PlayerPrefs.GetInt(NOT_FIRST_TIME) == 0) {
			SaveProb();
		} else {
			admobEntryProb = PlayerPrefs.GetFloat(ADMOB_ENTRY_PROB);
			admobIntProb = PlayerPrefs.GetFloat(ADMOB_INTERSTITIAL_PROB);
			admobBannerProb = PlayerPrefs.GetFloat(ADMOB_BANNER_PROB);
			dravodexEntryProb = PlayerPrefs.GetFloat(DRAVODEX_ENTRY_PROB);
			dravodexIntProb = PlayerPrefs.GetFloat(DRAVODEX_INTERSTITIAL_PROB);

			NormalizeProb();
		}
	}

	/// <summary>
	/// Remote weights replace all five fields, and the settings under "goprop" and "rewvid" are
	/// passed on. The order matters: normalize, log, then persist.
	/// </summary>
	public void SetProb(JSONNode node) {
		admobEntryProb = node["entry"]["am"].AsFloat;
		admobIntProb = node["inter"]["am"].AsFloat;
		admobBannerProb = node["banner"]["am"].AsFloat;
		dravodexEntryProb = node["entry"]["nn"].AsFloat;
		dravodexIntProb = node["inter"]["nn"].AsFloat;
		AdsController ac = GameObject.FindGameObjectWithTag("GameController").GetComponent<AdsController>();
		// AdsController stores these through its own WritePrefs; SaveProb's PlayerPrefs.Save below
		// writes them to disk.
		ac.SetAdsShowInof(node["goprop"]["goaafter"].AsInt, node["goprop"]["goaprob"].AsFloat);
		GameObject.FindGameObjectWithTag("GameController").GetComponent<RewardedVideoAdsController>().SetRewardedVideoPrefs(node["rewvid"]);

		NormalizeProb();
		PrintProbs();
		SaveProb();
	}

	private void NormalizeProb() {
		// Example: interstitial weights 0 and 0 give sum 0, so both become 0.5. Weights 1 and 3
		// give factor 0.25, so 0.25 and 0.75.
		float sum = admobEntryProb + dravodexEntryProb;
		float half = 0.5f;
		if (sum == 0.0f) {
			admobEntryProb = half;
			dravodexEntryProb = half;
		} else {
			float factor = 1.0f / sum;
			admobEntryProb *= factor;
			dravodexEntryProb *= factor;
		}

		sum = admobIntProb + dravodexIntProb;
		if (sum == 0.0f) {
			admobIntProb = half;
			dravodexIntProb = half;
		} else {
			float factor = 1.0f / sum;
			admobIntProb *= factor;
			dravodexIntProb *= factor;
		}

		// A lone banner weight always ends at 1: a nonzero value is divided by itself, and zero is
		// replaced.
		sum = admobBannerProb;
		if (sum == 0.0f) {
			admobBannerProb = 1.0f;
		} else {
			float factor = 1.0f / sum;
			admobBannerProb *= factor;
		}
	}

	private void PrintProbs() {
		Debug.Log("amentryprob: " + admobEntryProb);
		Debug.Log("amintprob: " + admobIntProb);
		Debug.Log("ambanprob: " + admobBannerProb);
		Debug.Log("nnentryprob: " + dravodexEntryProb);
		Debug.Log("nnintprob: " + dravodexIntProb);
	}

	private void SaveProb() {
		// Writing the flag marks that weights exist, so LoadProb reads them next time.
		PlayerPrefs.SetInt(NOT_FIRST_TIME, 1);
		PlayerPrefs.SetFloat(ADMOB_ENTRY_PROB, admobEntryProb);
		PlayerPrefs.SetFloat(ADMOB_INTERSTITIAL_PROB, admobIntProb);
		PlayerPrefs.SetFloat(ADMOB_BANNER_PROB, admobBannerProb);
		PlayerPrefs.SetFloat(DRAVODEX_ENTRY_PROB, dravodexEntryProb);
		PlayerPrefs.SetFloat(DRAVODEX_INTERSTITIAL_PROB, dravodexIntProb);
		PlayerPrefs.Save();
	}

	private void ChooseEntryAdProvider() {
		// A draw below admobEntryProb keeps AdMob. For example, with weight 0.9 about nine draws
		// in ten choose AdMob.
		float rand = Random.value;

		if (rand < admobEntryProb) {
			currEntryAdProvider = admob;
		} else {
			currEntryAdProvider = dravodex;
		}
	}

	private void ChooseBannerAdProvider() {
	}

	/// <summary>
	/// Repeats the draw until a provider is chosen; a roll for dravodex is accepted only if its
	/// interstitial is already loaded. With admobIntProb at 0 and nothing loaded there, this loop
	/// does not end.
	/// </summary>
	private void ChooseInterstitialAdProvider() {
		bool shouldChoose = true;

		do {
			float rand = Random.value;

			if (rand < admobIntProb) {
				currInterstitialAdProvider = admob;
				shouldChoose = false;
			} else if (dravodex.IsInterstitialAdLoaded() == true) {
				currInterstitialAdProvider = dravodex;
				shouldChoose = false;
			}
		} while (shouldChoose == true);
	}

	void AdsProvider.ShowBanner() {
		currentBannerAdProvider.ShowBanner();
	}

	void AdsProvider.HideBanner() {
		currentBannerAdProvider.HideBanner();
	}

	void AdsProvider.LoadEntryAd() {
		// Only redraws when the current provider has no entry ad ready, so a loaded one is still
		// shown.
		if (currEntryAdProvider.IsEntryAdLoaded() == false) {
			ChooseEntryAdProvider();
		}
		currEntryAdProvider.LoadEntryAd();
	}

	void AdsProvider.CancelEntryAd() {
		currEntryAdProvider.CancelEntryAd();
	}

	void AdsProvider.ShowEntryAd() {
		currEntryAdProvider.ShowEntryAd();
	}

	void AdsProvider.LoadInterstitialAd() {
		// A redraw happens only when nothing is loaded, and it never lands on a dravodex provider
		// without a loaded ad.
		if (currInterstitialAdProvider.IsInterstitialAdLoaded() == false) {
			ChooseInterstitialAdProvider();
		}
		currInterstitialAdProvider.LoadInterstitialAd();
	}

	void AdsProvider.ShowInterstitialAd() {
		currInterstitialAdProvider.ShowInterstitialAd();
		// Choosing straight after the show means the next load goes to the newly drawn provider.
		ChooseInterstitialAdProvider();
	}

	public void ShowAlternativeInterstitialAd() {
	}

	bool AdsProvider.IsAdVisible() {
		return false;
	}

	bool AdsProvider.IsEntryAdLoaded() {
		return currEntryAdProvider.IsEntryAdLoaded();
	}

	bool AdsProvider.IsInterstitialAdLoaded() {
		return currInterstitialAdProvider.IsInterstitialAdLoaded();
	}

	void AdsProvider.CloseVisibleAds() {
	}
}
