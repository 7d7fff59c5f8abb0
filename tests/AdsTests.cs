/*
 * Checks that the ads follow remote settings. Each test writes a settings JSON through Serve,
 * which the WWW stub reads back from disk. It then drives the scene with Run and SceneBuilder.Play
 * and asserts on the log, the ads on screen, the saved PlayerPrefs weights and AdsController.
 */
using System;
using System.IO;
using GoogleMobileAds;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest {

	private const string ENTRY = "ad on screen: ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_ENTRY_AD_UNIT";

	[Fact]
	public void BannerEntryAndGameOverAdsFollowTheRemoteSettings() {
		// With goaafter 5, the six jumps of LoseAfterSixJumps pass it, so the game-over ad is
		// expected; NoGameOverAdAtOrBeforeItsJump uses 6 with the same six jumps and expects none.
		Serve("{\"entry\":{\"am\":0,\"nn\":1},\"inter\":{\"am\":1,\"nn\":0},\"banner\":{\"am\":1},\"goprop\":{\"goaafter\":5,\"goaprob\":1}}");
		Run();
		Assert.Contains(ENTRY, Log);
		Assert.DoesNotContain(BANNER, AdScreen.Visible);
		SceneBuilder.Play(0.2f);
		Assert.Contains(BANNER, AdScreen.Visible);

		AdsController ads = gc.GetComponent<AdsController>();
		Assert.Equal(5, ads.GameOverAdAfter);
		LoseAfterSixJumps();
		Assert.True(gc.GameOverAdWillShowInShortly);
		Assert.Contains("ad on screen: ca-app-pub-XXXXXXXXXXXXXXXX/ANDROID_GAMEOVER_AD_UNIT", Log);

		Run();
		SceneBuilder.Play(0.2f);
		Assert.True(Find<DravodexAds>("DRAVODEX_ADS").IsAdVisible());
	}

	[Fact]
	public void AnEntryAdNotLoadedWhenPlayStartsIsDropped() {
		Serve("{\"entry\":{\"am\":0,\"nn\":1},\"inter\":{\"am\":1,\"nn\":0},\"banner\":{\"am\":1}}");
		Run();
		Run();
		gc.JumpLeft();
		SceneBuilder.Play(0.5f);
		Assert.False(Find<DravodexAds>("DRAVODEX_ADS").IsAdVisible());
	}

	[Fact]
	public void NoGameOverAdAtOrBeforeItsJump() {
		Serve("{\"goprop\":{\"goaafter\":6,\"goaprob\":1}}");
		Run();
		LoseAfterSixJumps();
		Assert.False(gc.GameOverAdWillShowInShortly);
	}

	[Fact]
	public void OnIOSTheIOSSettingsAndAdUnitsAreUsed() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		Serve("{\"goprop\":{\"goaafter\":6,\"goaprob\":1}}", "adbalancer_ios_v1.json");
		Run();
		SceneBuilder.Play(0.2f);
		Assert.Equal(6, gc.GetComponent<AdsController>().GameOverAdAfter);
		Assert.Contains("ca-app-pub-XXXXXXXXXXXXXXXX/IOS_BANNER_AD_UNIT", AdScreen.Visible);
	}

	/// <summary>
	/// Row one expects entry am 3 and nn 1 to be saved as 0.75 and 0.25, and inter with both at 0
	/// as an even 0.5 each; the empty row expects 1, 0, 1, 0.01 and 1, compared to four decimal
	/// places.
	/// </summary>
	[Theory]
	[InlineData("{\"entry\":{\"am\":3,\"nn\":1},\"inter\":{\"am\":0,\"nn\":0},\"banner\":{\"am\":0}}", 0.75f, 0.25f, 0.5f, 0.5f, 1f)]
	[InlineData("{\"entry\":{\"am\":0,\"nn\":0},\"inter\":{\"am\":1,\"nn\":3},\"banner\":{\"am\":4}}", 0.5f, 0.5f, 0.25f, 0.75f, 1f)]
	[InlineData("{ }", 1f, 0f, 1f, 0.01f, 1f)]
	public void TheWeightsAreNormalizedAndSaved(string settings, float amEntry, float nnEntry, float amInter, float nnInter, float amBanner) {
		Serve(settings);
		Run();
		Assert.Equal(amEntry, PlayerPrefs.GetFloat("admobEntryProb"), 4);
		Assert.Equal(nnEntry, PlayerPrefs.GetFloat("dravodexEntryProb"), 4);
		Assert.Equal(amInter, PlayerPrefs.GetFloat("admobInterstitialProb"), 4);
		Assert.Equal(nnInter, PlayerPrefs.GetFloat("dravodexInterstitialProb"), 4);
		Assert.Equal(amBanner, PlayerPrefs.GetFloat("admobBannerProb"), 4);
	}

	/// <summary>
	/// The web of stubs/web, with these ads settings in this file.
	/// </summary>
	private void Serve(string settings, string settingsFile = "adbalancer_and_v1.json") {
		// Copies every file under the build's web folder into this test's dir, keeping relative
		// paths; File.Copy does not overwrite, so serving twice into one dir throws.
		string from = Path.Combine(AppContext.BaseDirectory, "web");
		string web = Path.Combine(dir, "web");
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories)) {
			string to = Path.Combine(web, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to);
		}
		// The WWW stub maps a URL's host and path onto folders under WEB_FOLDER, so this file is
		// what a request for that host and path returns.
		File.WriteAllText(Path.Combine(web, "config.example/BoxJump/json", settingsFile), settings);
		Environment.SetEnvironmentVariable("WEB_FOLDER", web);
	}
}
