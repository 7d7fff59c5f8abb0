/*
 * Drives the daily word challenge: letters placed on rows, collected by jumping onto them, with
 * progress and the day streak saved and checked again on the next run. The private Save helper
 * writes a chosen state through the controller so that a fresh CharsConroller, or a new run, has
 * to load it back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DailyWordTests : SceneTest {

	private const string DAILY_CHALLENGE = "DAILY_CHALLENGE";

	[Fact]
	public void LettersLieOnRows20And60() {
		Run();
		SortedSet<int> letterRows = new SortedSet<int>();
		// Each visible row's absolute number is the current jump count plus its distance above the
		// player, so a letter is recorded once for every row it is seen on while safe jumps climb
		// past row 70.
		while (gc.GetCurrentJumpPos() < 70) {
			for (int row = Lines.PlayerOnLine; row < Lines.GetCurrentLinesCount(); row++) {
				BoxLineController line = Lines.GetLineAt(row);
				for (int i = 0; i < line.BoxCount(); i++) {
					if ('\0' != line.GetBoxAt(i).letter) {
						letterRows.Add(gc.GetCurrentJumpPos() + row - Lines.PlayerOnLine);
					}
				}
			}
			SafeJump();
		}
		Assert.Equal(new[] { 20, 60 }, letterRows);
	}

	[Fact]
	public void CollectingTheLastLetterCompletesTheDayAndSavesIt() {
		Run();
		CharsConroller chars = gc.GetChars();
		string word = chars.NextWord();
		string[] rows = (string[])SOLID.Clone();
		// These are the boxes that successive left jumps take from the middle of row 0: 2, 2, 1,
		// 1, 0. Letter i goes on row i + 1, so each jump collects the next letter.
		int[] path = { 2, 2, 1, 1, 0 };
		for (int i = 0; i < word.Length; i++) {
			char[] row = rows[i + 1].ToCharArray();
			row[path[i]] = word[i];
			rows[i + 1] = new string(row);
		}
		Board(rows);
		// Every letter but the last raises progress by one. Only the final jump finishes the day.
		for (int i = 1; i < word.Length; i++) {
			gc.JumpLeft();
			Assert.Equal(i, chars.GetCharProgress());
		}
		Assert.False(chars.IsDailyChallengeCompletedForToday());
		gc.JumpLeft();
		Assert.True(chars.IsDailyChallengeCompletedForToday());
		Assert.Equal(1, chars.GetChallengeDay());
		Assert.Contains("analytics: DailyChallenge / Completed / " + word + " / 1", Log);

		// A new run loads what was saved, so the finished day and the full progress are still
		// there.
		Run();
		Assert.True(gc.GetChars().IsDailyChallengeCompletedForToday());
		Assert.Equal(word.Length, gc.GetChars().GetCharProgress());
	}

	[Theory]
	[InlineData(0, 100, 2, 3, 2, 3)]
	[InlineData(1, 1, 4, 3, 0, 3)]
	[InlineData(3, 2, 4, 3, 0, 0)]
	public void ProgressIsKeptWithinTheDayAndTheStreakDropsAfterAMissedDay(int startedDaysAgo, int endedDaysAgo, int progress, int day, int expectedProgress, int expectedDay) {
		Run();
		Save(startedDaysAgo, endedDaysAgo, progress, day);
		CharsConroller chars = new CharsConroller(gc);
		Assert.Equal(expectedProgress, chars.GetCharProgress());
		Assert.Equal(expectedDay, chars.GetChallengeDay());
	}

	[Fact]
	public void TheStreakStopsAtFive() {
		Run();
		// Day 5 ended yesterday; finishing today's word completes the day but the streak stays at
		// 5.
		Save(1, 1, 3, 5);
		CharsConroller chars = new CharsConroller(gc);
		foreach (char c in chars.NextWord()) {
			chars.CharCollected();
		}
		Assert.True(chars.IsDailyChallengeCompletedForToday());
		Assert.Equal(5, chars.GetChallengeDay());
	}

	[Fact]
	public void HandEditedSavesAreNotTaken() {
		Run();
		LoseAfterSixJumps();
		Save(0, 100, 2, 3);
		// Raising the stored streak from 3 to 5 in the saved text, and writing a highscore by
		// hand, makes the next run start from zero on both, even though six jumps had earned a
		// highscore of 6.
		PlayerPrefs.SetString(DAILY_CHALLENGE, PlayerPrefs.GetString(DAILY_CHALLENGE).Replace("\"CD\":3", "\"CD\":5"));
		PlayerPrefs.SetString("HIGHSCORE", "999");
		Run();
		Assert.Equal(0, gc.GetChars().GetChallengeDay());
		Assert.Equal(0, gc.GetChars().GetCharProgress());
		Assert.Equal(0, gc.Settings.Highscore);
	}

	private void Save(int startedDaysAgo, int endedDaysAgo, int progress, int day) {
		CharsConroller chars = gc.GetChars();
		// Dates are set to midnight, a whole number of days back, so the day comparisons see exact
		// day counts.
		chars.challengeStartedTime = DateTime.Now.Date.AddDays(-startedDaysAgo);
		chars.challengeEndedTime = DateTime.Now.Date.AddDays(-endedDaysAgo);
		chars.nextChar = progress;
		chars.challengeDay = day;
		chars.SaveAll();
	}
}
