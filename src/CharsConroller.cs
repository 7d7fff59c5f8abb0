/*
 * Runs a daily challenge in which the player collects the letters of a word picked by day of year.
 * The start date, end date, letter progress and streak day are saved to SecurePlayerPrefs as a
 * hand-built JSON string. The constructor loads that state and checks it against today's date.
 * GenerateChar spaces letter spawns along the run distance, and CharCollected moves progress
 * forward and tells the GameController when the word is complete.
 */
using UnityEngine;
using System;
using SimpleJSON;
using System.Security.Cryptography;

public class CharsConroller {
	private const string CHALLENGE_STARTED_TIME = "CST";
	private const string CHALLENGE_ENDED_TIME = "CET";
	private const string CHALLENGE_NEXT_CHAR = "CNC";
	private const string CHALLENGE_DAY = "CD";
	private const string DAILY_CHALLENGE = "DAILY_CHALLENGE";
	public DateTime challengeStartedTime;
	public DateTime challengeEndedTime;
	public int challengeDay;
	public int nextChar;
	private float lastCharPos;
	private int charsCreated;
	private GameController gc;
	private string lastChars;
	private int lastDay = -1;

	public CharsConroller(GameController gc) {
		this.gc = gc;
		string json = SecurePlayerPrefs.GetString (DAILY_CHALLENGE);
		if (json.Trim ().Length == 0) {
			// With nothing saved, both dates are put 100 days back, so no day difference is zero
			// and the challenge counts as neither started nor completed today.
			challengeStartedTime = DateTime.Now.AddDays(-100);
			challengeEndedTime = DateTime.Now.AddDays(-100);
			nextChar = 0;
			challengeDay = 0;
		} else {
			JSONNode node = JSON.Parse (json);
			challengeStartedTime = DateTime.FromBinary(Convert.ToInt64(node [CHALLENGE_STARTED_TIME].Value)).Date;
			challengeEndedTime = DateTime.FromBinary(Convert.ToInt64(node [CHALLENGE_ENDED_TIME].Value)).Date;
			nextChar = node [CHALLENGE_NEXT_CHAR].AsInt;
			challengeDay = node [CHALLENGE_DAY].AsInt;
		}

		DateTime now = DateTime.Now.Date;
		TimeSpan diff = now - challengeStartedTime;
		// A reload on the start day keeps progress. Otherwise a gap of at least one day since the
		// end date clears progress, and a gap of more than one day also clears the streak. For
		// example, a challenge ended yesterday keeps challengeDay, and one ended two days ago sets
		// it to 0.
		if (diff.Days == 0) {
			// game reloaded inside one day.
		} else {
			diff = now - challengeEndedTime;
			if (1 <= diff.Days) {
				// To reset the task list;
				nextChar = 0;
				if(1 < diff.Days) {
					// reset the day too
					challengeDay = 0;
				}
			}
		}
	}

	public void Reset() {
		challengeStartedTime = DateTime.Now.AddDays(-100);
		challengeEndedTime = DateTime.Now.AddDays(-100);
		nextChar = 0;
		challengeDay = 0;
	}

	public void SaveAll() {
		// The times are quoted strings because the constructor parses them with Convert.ToInt64.
		string json = "{\"" + CHALLENGE_STARTED_TIME + "\":\"" + challengeStartedTime.ToBinary() + "\",\"" + CHALLENGE_ENDED_TIME + "\":\"" + challengeEndedTime.ToBinary ()
			+ "\",\"" + CHALLENGE_NEXT_CHAR + "\":" + nextChar 
			+ ",\"" + CHALLENGE_DAY + "\":" + challengeDay 
			+ "}";
		SecurePlayerPrefs.SetString(DAILY_CHALLENGE, json);
	}

	public void NewGame() {
		// Resetting these per run makes the first letter of a run spawn at distance 20.
		lastCharPos = 0;
		charsCreated = 0;
	}

	public void CharCollected() {
		if (nextChar == 0) {
			challengeStartedTime = DateTime.Now.Date;
		}
		nextChar++;
		string next = NextWord ();
		// Completion is reached when progress equals the word length; a five-letter word completes
		// on the fifth collect. The streak is capped at 5.
		if (next.Length == nextChar) {
			challengeEndedTime = DateTime.Now.Date;
			challengeDay = Math.Min(5, challengeDay + 1);
			gc.DailyChallengeCompleted();
		}
	}

	public bool GenerateChar(float distance) {
		if (IsDailyChallengeCompletedForToday ()) {
			return false;
		}
		// Spacing grows with each letter spawned this run: the first comes 20 units after
		// lastCharPos, then 40, then 60.
		if(distance - lastCharPos >= DistanceForNextPos(nextChar)) {
			lastCharPos = distance;
			charsCreated++;
			return true;
		}
		return false;
	}

	private float DistanceForNextPos(int nextPos) {
		return (20f + (charsCreated * 20f));
	}

	public string NextWord() {
		int day = DateTime.Now.DayOfYear;
		// lastDay starts at -1, so the first call always loads the word; later calls reload only
		// when the day of year changes.
		if (lastDay != day) {
			lastDay = day;
			lastChars = Texts.GetWordForDayOfYear (lastDay) .Trim() ;
		} 
		return lastChars;
	}

	public char GetNextChar() {
		TimeSpan diff = DateTime.Now.Date - challengeStartedTime;
		// Progress from a challenge started on an earlier day is cleared before the word is
		// indexed.
		if (0 < diff.Days) {
			nextChar = 0;
		}
		return NextWord () [nextChar];
	}

	public bool IsDailyChallengeCompletedForToday() {
		TimeSpan diff = DateTime.Now.Date - challengeEndedTime;
		// This is true only when the saved end date is today's date. Reset's dates are about 100
		// days back and never match.
		return diff.Days == 0;
	}

	public int GetChallengeDay() {
		return challengeDay;
	}

	public int GetCharProgress() {
		return nextChar;
	}
}
