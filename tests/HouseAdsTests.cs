/*
 * Checks the cross-promotion ads: one app from a weighted list is chosen, its large and icon
 * images are downloaded and cached in the data folder, its store link depends on the platform, and
 * a click on the shown interstitial opens that link and closes the panel.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HouseAdsTests : SceneTest {

	[Fact]
	public void TheChosenHouseAdIsDownloadedCachedAndOpensItsStorePage() {
		Run();
		// A short play lets the list and image downloads finish.
		SceneBuilder.Play(0.1f);
		HouseAdsController house = Find<HouseAdsController>("DRAVODEX_ADS");
		HouseAd ad = house.HouseAd;
		Assert.Contains(ad.BundleId, new[] { "org.example.puzzle", "org.example.racer" });
		// The Android link carries referral tracking parameters that end with this app's own
		// bundle id.
		Assert.Equal("market://details?id=" + ad.BundleId
			+ "&referrer=utm_source%3DDravodexHouseAdsInt%26utm_medium%3Dreferral%26utm_campaign%3D" + SceneBuilder.BUNDLE_ID, ad.StoreURLInt);
		Assert.True(house.HasHouseAds);
		Assert.True(house.HasHouseAdsIcon);
		// The button image is 512 pixels wide and the icon 128.
		Assert.Equal(512, house.houseAdButtonImage.sprite.texture.width);
		Assert.Equal(128, house.houseAdIconTex.width);
		Assert.True(File.Exists(Path.Combine(dir, ad.BundleId + ".jpg")));
		Assert.True(File.Exists(Path.Combine(dir, "icon_" + ad.BundleId + ".jpg")));

		DravodexAds dravodex = Find<DravodexAds>("DRAVODEX_ADS");
		dravodex.ShowInterstitialAd();
		Assert.True(dravodex.houseAdPanel.activeSelf);
		// The click opens the store page and closes the ad panel.
		dravodex.HouseAdClicked();
		Assert.Contains("OpenURL: " + ad.StoreURLInt, Log);
		Assert.False(dravodex.IsAdVisible());
		Assert.False(dravodex.houseAdPanel.activeSelf);
	}

	[Fact]
	public void InstalledAndUnweightedAppsAreNotPromoted() {
		// With the racer app installed, only the puzzle app is left and its weight becomes 1.
		Run("org.example.racer");
		SceneBuilder.Play(0.1f);
		HouseAd ad = Find<HouseAdsController>("DRAVODEX_ADS").HouseAd;
		Assert.Equal("org.example.puzzle", ad.BundleId);
		Assert.Equal(1f, ad.Prob);
	}

	[Fact]
	public void OnIOSTheIOSListIsPromotedWithAppStoreLinks() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run();
		SceneBuilder.Play(0.1f);
		HouseAd ad = Find<HouseAdsController>("DRAVODEX_ADS").HouseAd;
		// On iOS, the link uses the App Store scheme and the app's Apple id.
		Assert.Equal("itms-apps://itunes.apple.com/us/app/keynote/id" + ad.AppleID, ad.StoreURLInt);
	}

	[Theory]
	[InlineData(10, true)]
	[InlineData(2000, false)]
	public void ABrokenCachedImageIsFetchedAgainOrDropped(int size, bool loaded) {
		string file = Path.Combine(dir, "org.example.puzzle.jpg");
		Directory.CreateDirectory(dir);
		File.WriteAllBytes(file, new byte[size]);
		// Installing the racer app makes the puzzle app, whose cache file was written above, the
		// one chosen.
		Run("org.example.racer");
		SceneBuilder.Play(0.1f);
		Assert.Equal(loaded, Find<HouseAdsController>("DRAVODEX_ADS").HasHouseAds);
		Assert.Equal(loaded, File.Exists(file));
	}
}
