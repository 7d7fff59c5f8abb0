using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene and turns words into the player's taps and clicks, from the command
/// line or else a line each from standard input, printing the screen after each.
/// </summary>
public static class Program {

	private const float STEP_TIME = 0.3f;

	private static GameController gc;
	private static HouseAdsController houseAds;
	private static DravodexAds dravodexAds;
	private static bool isHouseAdPrinted;

	public static void Main(string[] args) {
		gc = SceneBuilder.Build();
		GameObject dravodex = GameObject.FindGameObjectWithTag("DRAVODEX_ADS");
		houseAds = dravodex.GetComponent<HouseAdsController>();
		dravodexAds = dravodex.GetComponent<DravodexAds>();
		SceneBuilder.Play(STEP_TIME);
		Print();

		IEnumerable<string> words = (0 < args.Length) ? args : ReadLines();
		foreach (string word in words) {
			if (Perform(word.Trim())) {
				SceneBuilder.Play(STEP_TIME);
				Print();
			}
		}
		Host.Quit();
	}

	private static IEnumerable<string> ReadLines() {
		string line;
		while (null != (line = Console.ReadLine())) {
			yield return line;
		}
	}

	private static bool Perform(string word) {
		Console.WriteLine("> " + word);
		switch (word) {
			case "left": gc.JumpLeft(); break;
			case "right": gc.JumpRight(); break;
			case "new": gc.NewGame(); break;
			case "leaderboard": gc.GetComponent<LeaderboardController>().ShowTheLeaderboard(); break;
			case "removeads": gc.GetComponent<IAPController>().PurchaseRemoveAds(); break;
			case "restore": gc.GetComponent<IAPController>().RestoreTransactions(); break;
			case "house":
				if (dravodexAds.IsAdVisible()) {
					dravodexAds.HouseAdClicked();
				}
				break;
			case "close": dravodexAds.CloseVisibleAds(); break;
			case "wait": SceneBuilder.Play(1f); break;
			default:
				Console.WriteLine("words: left right new leaderboard removeads restore house close wait");
				return false;
		}
		return true;
	}

	/// <summary>
	/// The text of each active Text on the screen, a line each; the five rows from the player's up,
	/// top first: '#' a box, ' ' a gap, a letter, 'E' an enemy, '@' the player; then the status line.
	/// </summary>
	private static void Print() {
		if (!isHouseAdPrinted && null != houseAds.HouseAd) {
			isHouseAdPrinted = true;
			Console.WriteLine("house ad chosen: " + houseAds.HouseAd.BundleId + " " + houseAds.HouseAd.StoreURLInt);
		}
		foreach (Text shown in Host.FindComponents<Text>()) {
			Console.WriteLine(shown.text);
		}
		LinesController lines = gc.GetLines();
		List<BoxController> enemyBoxes = new List<BoxController>();
		foreach (HLineEnemyController enemy in Host.FindComponents<HLineEnemyController>()) {
			enemyBoxes.Add(enemy.OnBox);
		}
		for (int row = Math.Min(lines.PlayerOnLine + 4, lines.GetCurrentLinesCount() - 1); lines.PlayerOnLine <= row; row--) {
			BoxLineController line = lines.GetLineAt(row);
			StringBuilder text = new StringBuilder(line.IsEven ? "|" : "| ");
			for (int i = 0; i < line.BoxCount(); i++) {
				BoxController box = line.GetBoxAt(i);
				char c = box.isFallTrough ? ' ' : ('\0' != box.letter) ? box.letter : '#';
				if (enemyBoxes.Contains(box)) {
					c = 'E';
				}
				if (row == lines.PlayerOnLine && i == lines.PlayerOnPos) {
					c = '@';
				}
				text.Append(c).Append(' ');
			}
			Console.WriteLine(text);
		}
		CharsConroller chars = gc.GetChars();
		string word = chars.NextWord();
		Console.WriteLine("state " + gc.State + ", jump " + gc.GetCurrentJumpPos() + ", row " + lines.PlayerOnLine
			+ " box " + lines.PlayerOnPos + ", high score " + gc.Settings.Highscore + ", daily word "
			+ word.Substring(0, chars.GetCharProgress()).PadRight(word.Length, '_') + " (day " + chars.GetChallengeDay() + ")");
	}
}
