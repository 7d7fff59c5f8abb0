/*
 * Checks the leaderboard button: it signs in to Google Play Games, posts the saved highscore and
 * records it as posted; a sign-in or post that fails is retried on the next press.
 */
using GooglePlayGames;
using Xunit;

public class LeaderboardTests : SceneTest {

	[Fact]
	public void TheButtonSignsInPostsTheHighScoreAndShowsTheBoard() {
		Run();
		LoseAfterSixJumps();
		LeaderboardController leaderboard = gc.GetComponent<LeaderboardController>();
		leaderboard.ShowTheLeaderboard();
		Assert.True(leaderboard.IsLoggedIn);
		Assert.Equal(6, gc.Settings.LastSavedHS);
		Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER: best 6", Log);
	}

	[Fact]
	public void AFailedSignInOrPostIsTriedAgainNextTime() {
		Run();
		LoseAfterSixJumps();
		LeaderboardController leaderboard = gc.GetComponent<LeaderboardController>();
		// This flag makes only the next sign-in fail.
		PlayGamesPlatform.FailNextSignIn = true;
		leaderboard.ShowTheLeaderboard();
		Assert.False(leaderboard.IsLoggedIn);

		// Sign-in now works but the post fails, so the posted highscore stays 0.
		PlayGamesPlatform.FailNextReport = true;
		leaderboard.ShowTheLeaderboard();
		Assert.True(leaderboard.IsLoggedIn);
		Assert.Equal(0, gc.Settings.LastSavedHS);

		// The third press posts 6.
		leaderboard.ShowTheLeaderboard();
		Assert.Equal(6, gc.Settings.LastSavedHS);
	}
}
