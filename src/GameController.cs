/*
 * Drives one game at a time: NewGame clears the rows and returns to the menu, and the first jump
 * starts play. Each landed jump counts, collects any letter and keeps the stack of rows trimmed. A
 * fall-through box, or an enemy arriving on the player's box, ends the game, which saves the high
 * score and posts it.
 */
using UnityEngine;

/// <summary>
/// Runs the game: a new game, the player's jumps up the rows, the letters of the daily word and the
/// game over, and hands the high score and the ads on to their controllers.
/// </summary>
public class GameController : MonoBehaviour {

	public enum GameState {
		InMainMenu, Playing, GameOver
	}

	private const int LINES_ABOVE_PLAYER = 15;
	private const int LINES_BELOW_PLAYER = 3;

	public GameObject[] prefabs;
	public HintsController hints;
	public GoogleAnalyticsV4 analytics;

	private Cache cache;
	private LinesController lines;
	private CharsConroller chars;
	private AdsController ads;
	private LeaderboardController leaderboard;
	private int jumpPos;

	public GameState State { get; private set; }
	public Settings Settings { get; private set; }
	public bool GameOverAdWillShowInShortly { get; set; }

	public bool IsPlaying {
		get { return GameState.Playing == State; }
	}

	public void Awake() {
		Settings = new Settings();
		// The Cache is built from prefabs, so they must be set before this Awake runs.
		cache = new Cache(prefabs);
		lines = new LinesController(cache, this);
		chars = new CharsConroller(this);
		ads = GetComponent<AdsController>();
		leaderboard = GetComponent<LeaderboardController>();
	}

	public void Start() {
		NewGame();
		ads.LoadEntryAd();
	}

	public Cache GetCache() {
		return cache;
	}

	public LinesController GetLines() {
		return lines;
	}

	public CharsConroller GetChars() {
		return chars;
	}

	/// <summary>
	/// Jumps landed in this game.
	/// </summary>
	public int GetCurrentJumpPos() {
		return jumpPos;
	}

	public void NewGame() {
		lines.DestroyCurrentLines();
		jumpPos = 0;
		chars.NewGame();
		lines.NewGame();
		State = GameState.InMainMenu;
		hints.NewGame();
	}

	public void JumpLeft() {
		Jump(true);
	}

	public void JumpRight() {
		Jump(false);
	}

	private void Jump(bool left) {
		// Jumps after game over are ignored until NewGame.
		if (GameState.GameOver == State) {
			return;
		}
		if (GameState.InMainMenu == State) {
			State = GameState.Playing;
			hints.GameStarted();
		}

		BoxController box = left ? lines.JumpLeft() : lines.JumpRight();
		// A fall-through box goes back to the pool and ends the game without counting the jump.
		if (box.isFallTrough) {
			cache.PutObject(box.gameObject);
			GameOver();
			return;
		}

		jumpPos++;
		GameObject splash = cache.GetObject("LIGHT_SPLASH");
		splash.transform.position = box.transform.position;
		LightSplashController lsc = splash.GetComponent<LightSplashController>();
		lsc.animNum = Random.Range(0, 3);
		lsc.PlayAnim();

		if ('\0' != box.letter) {
			chars.CharCollected();
		}

		// Tiles are added until fifteen rows stand from the player's row up; e.g. 12 rows with the
		// player on row 0 add tiles until the count reaches 15 or more.
		while (lines.GetCurrentLinesCount() - lines.PlayerOnLine < LINES_ABOVE_PLAYER) {
			lines.AddNewTile();
		}
		// Bottom rows are dropped while more than three lie below the player.
		while (LINES_BELOW_PLAYER < lines.PlayerOnLine) {
			lines.RemoveZeroLine();
		}
	}

	private void GameOver() {
		State = GameState.GameOver;
		if (Settings.Highscore < jumpPos) {
			Settings.Highscore = jumpPos;
		}
		Settings.Save();
		chars.SaveAll();
		hints.GameOver();
		leaderboard.PostNewScore();
		ads.MaybeShowGameOverAd();
	}

	/// <summary>
	/// An enemy landing on the player's box ends the game.
	/// </summary>
	public void DynamicEnemyArivedAt(BoxController box) {
		// Only while playing, so an enemy arriving in the menu or after game over does nothing.
		if (IsPlaying && box == lines.GetBoxAtPlayer()) {
			GameOver();
		}
	}

	public void DailyChallengeCompleted() {
		chars.SaveAll();
		analytics.LogEvent("DailyChallenge", "Completed", chars.NextWord(), chars.GetChallengeDay());
	}

	public void FirstAdLoaded() {
		ads.ShowEntryAd();
	}

	public void SetAdsRemoved(bool removed) {
		if (removed) {
			ads.HideBanner();
		}
		// The banner is hidden only on removal; either way the choice is saved at once.
		Settings.MustShowAds = !removed;
		Settings.Save();
	}
}
