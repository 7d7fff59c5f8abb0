/*
 * Stands in for the engine: Build makes the scene in code, and Play runs fixed frames and then
 * fires the clip-end events of any effects still in the scene. Each object is made inactive and
 * filled in first, so that, as Unity runs Awake when an object is activated, each Awake finds its
 * fields and sibling components already set.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene that it would load, runs frames, and calls the
/// animation events at the end of the effects' clips.
/// </summary>
public static class SceneBuilder {

	public const string BUNDLE_ID = "org.example.game";
	public const float FRAME_TIME = 1f / 30f;

	public static GameController Build() {
		Application.bundleIdentifier = BUNDLE_ID;
		// An existing WEB_FOLDER is kept; otherwise it points at a web folder beside the program.
		if (null == Environment.GetEnvironmentVariable("WEB_FOLDER")) {
			Environment.SetEnvironmentVariable("WEB_FOLDER", Path.Combine(AppContext.BaseDirectory, "web"));
		}

		GameObject dravodex = Inactive("DRAVODEX_ADS");
		HouseAdsController houseAds = dravodex.AddComponent<HouseAdsController>();
		DravodexAds dravodexAds = dravodex.AddComponent<DravodexAds>();
		GameObject panel = Inactive("HOUSE_AD_PANEL");
		panel.transform.SetParent(dravodex.transform);
		houseAds.houseAdButtonImage = panel.AddComponent<Image>();
		dravodexAds.houseAdPanel = panel;
		// Activated after both components exist, so DravodexAds.Awake can find its
		// HouseAdsController.
		dravodex.SetActive(true);

		GameObject hintsObject = new GameObject("HINTS");
		HintsController hints = hintsObject.AddComponent<HintsController>();
		hints.leftAnimator = Child(hintsObject, "LEFT_HINT").AddComponent<Animator>();
		hints.rightAnimator = Child(hintsObject, "RIGHT_HINT").AddComponent<Animator>();
		hints.tapToJumpLeftText = hints.leftAnimator.gameObject.AddComponent<Text>();
		hints.tapToJumpRightText = hints.rightAnimator.gameObject.AddComponent<Text>();

		GameObject game = Inactive("GameController");
		GameController gc = game.AddComponent<GameController>();
		game.AddComponent<AdsController>();
		game.AddComponent<IAPController>();
		game.AddComponent<LeaderboardController>();
		game.AddComponent<AudioManager>().enemyJump = game.AddComponent<AudioSource>();
		game.AddComponent<RewardedVideoAdsController>();
		gc.analytics = game.AddComponent<GoogleAnalyticsV4>();
		gc.hints = hints;
		// Prefabs must be set before activation, because GameController.Awake builds the Cache
		// from them.
		gc.prefabs = Prefabs();
		game.SetActive(true);
		return gc;
	}

	/// <summary>
	/// The prefabs stay inactive; Cache clones them by tag and GetObject activates each clone, so
	/// these tags must match the strings passed to GetObject.
	/// </summary>
	private static GameObject[] Prefabs() {
		GameObject emptyBox = Inactive("EMPTY_BOX");
		emptyBox.AddComponent<BoxController>().isFallTrough = true;

		GameObject enemy = Inactive("HLINE_ENEMY");
		HLineEnemyController hlec = enemy.AddComponent<HLineEnemyController>();
		hlec.anim = enemy.AddComponent<Animator>();
		hlec.spriteBody = Child(enemy, "BODY");

		GameObject boxEffect = Inactive("BOX_DISINTEGRATE");
		boxEffect.AddComponent<DisintegrateBoxController>().anim = boxEffect.AddComponent<Animator>();

		return new GameObject[] {
			With<BoxLineController>(Inactive("BOX_LINE")),
			With<BoxController>(Inactive("BOX")),
			emptyBox,
			enemy,
			boxEffect,
			With<Animator>(With<DisintegrateAnimationController>(Inactive("ENEMY_DISINTEGRATE_ANIM"))),
			With<Animator>(With<LightSplashController>(Inactive("LIGHT_SPLASH")))
		};
	}

	/// <summary>
	/// Frames for the given time; then the effects' clips are over and their end events run.
	/// </summary>
	public static void Play(float seconds) {
		// At 1/30 s a frame, STEP_TIME 0.3 gives about nine frames and 1 second about thirty; the
		// sum is in float, so the count may be one off.
		for (float t = 0f; t < seconds; t += FRAME_TIME) {
			Host.RunFrame(FRAME_TIME);
		}
		foreach (DisintegrateBoxController effect in Host.FindComponents<DisintegrateBoxController>()) {
			effect.RemoveBox();
			effect.Disintegrated();
		}
		foreach (DisintegrateAnimationController effect in Host.FindComponents<DisintegrateAnimationController>()) {
			effect.Terminated();
		}
		foreach (LightSplashController effect in Host.FindComponents<LightSplashController>()) {
			effect.LightSplashTerminated();
		}
	}

	/// <summary>
	/// Name and tag are the same, so the Cache pools and FindGameObjectWithTag can use these names.
	/// </summary>
	private static GameObject Inactive(string tag) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.SetActive(false);
		return go;
	}

	private static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	/// <summary>
	/// Returns the object so that calls nest.
	/// </summary>
	private static GameObject With<T>(GameObject go) where T : Component, new() {
		go.AddComponent<T>();
		return go;
	}
}
