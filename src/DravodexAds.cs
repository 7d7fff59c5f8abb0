using UnityEngine;

/// <summary>
/// The maker's own ads: its entry ad and interstitial show the chosen house ad on a panel; a click
/// on it opens the app's store page. It has no banner.
/// </summary>
public class DravodexAds : MonoBehaviour, AdsProvider {

	public GameObject houseAdPanel;

	private HouseAdsController houseAds;
	private bool isVisible;

	public void Awake() {
		houseAds = GetComponent<HouseAdsController>();
	}

	public void ShowBanner() {
	}

	public void HideBanner() {
	}

	public void LoadEntryAd() {
	}

	public void CancelEntryAd() {
	}

	public void ShowEntryAd() {
		ShowHouseAd();
	}

	public void LoadInterstitialAd() {
	}

	public void ShowInterstitialAd() {
		ShowHouseAd();
	}

	public void ShowAlternativeInterstitialAd() {
	}

	public bool IsAdVisible() {
		return isVisible;
	}

	public bool IsEntryAdLoaded() {
		return houseAds.HasHouseAds;
	}

	public bool IsInterstitialAdLoaded() {
		return houseAds.HasHouseAds;
	}

	/// <summary>
	/// Also the house ad's close button.
	/// </summary>
	public void CloseVisibleAds() {
		houseAdPanel.SetActive(false);
		isVisible = false;
	}

	/// <summary>
	/// The click on the house ad.
	/// </summary>
	public void HouseAdClicked() {
		Application.OpenURL(houseAds.HouseAd.StoreURLInt);
		CloseVisibleAds();
	}

	private void ShowHouseAd() {
		if (houseAds.HasHouseAds) {
			Debug.Log("house ad on screen: " + houseAds.HouseAd.BundleId);
			houseAdPanel.SetActive(true);
			isVisible = true;
		}
	}
}
