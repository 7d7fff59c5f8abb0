/// <summary>
/// One source of ads, or a balancer choosing between sources, as AdsController drives it.
/// </summary>
public interface AdsProvider {

	void ShowBanner();

	void HideBanner();

	void LoadEntryAd();

	void CancelEntryAd();

	void ShowEntryAd();

	void LoadInterstitialAd();

	void ShowInterstitialAd();

	void ShowAlternativeInterstitialAd();

	bool IsAdVisible();

	bool IsEntryAdLoaded();

	bool IsInterstitialAdLoaded();

	void CloseVisibleAds();
}
