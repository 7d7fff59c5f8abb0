// Stand-in for GooglePlayGames.PlayGamesPlatform (the sign-in and leaderboard service cannot be had
// here): sign-in succeeds, a report keeps the best score of each board; a test may make the next
// sign-in or report fail.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {

		public static bool FailNextSignIn;
		public static bool FailNextReport;

		private Dictionary<string, long> best = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance { get; private set; }
		public static bool DebugLogEnabled { get; set; }

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) {
			Instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate() {
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public void Authenticate(Action<bool> callback) {
			bool success = !FailNextSignIn;
			FailNextSignIn = false;
			callback(success);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (FailNextReport) {
				FailNextReport = false;
				callback(false);
				return;
			}
			best[board] = Math.Max(score, best.TryGetValue(board, out long old) ? old : 0);
			callback(true);
		}

		public void ShowLeaderboardUI(string board) {
			Debug.Log("leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? "best " + score : "no scores"));
		}
	}
}
