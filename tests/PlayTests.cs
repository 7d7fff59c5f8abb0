/*
 * Plays whole games by tapping: jumps count up, a fall or a gap ends the game and saves the
 * highscore for later runs, taps after the end do nothing, and a new game rebuilds the board.
 */
using Xunit;

public class PlayTests : SceneTest {

	[Fact]
	public void TapsClimbTheRowsUntilAFallAndTheHighScoreIsKept() {
		Run();
		Board(SOLID);
		Assert.Equal(GameController.GameState.InMainMenu, gc.State);
		// Each left jump raises the jump count; six of them reach the row's end.
		for (int i = 1; i <= 6; i++) {
			gc.JumpLeft();
			Assert.Equal(i, gc.GetCurrentJumpPos());
		}
		Assert.Equal(GameController.GameState.Playing, gc.State);
		// Rows below the player have been dropped, so it is on row 3 after six jumps, with at
		// least 15 rows above.
		Assert.Equal(3, Lines.PlayerOnLine);
		Assert.Equal(0, Lines.PlayerOnPos);
		Assert.True(15 <= Lines.GetCurrentLinesCount() - Lines.PlayerOnLine);

		// The seventh jump has no box to land on.
		gc.JumpLeft();
		Assert.Equal(GameController.GameState.GameOver, gc.State);
		Assert.Equal(6, gc.Settings.Highscore);

		Run();
		Assert.Equal(6, gc.Settings.Highscore);
	}

	[Fact]
	public void LandingOnAGapEndsTheGameUntilPlayAgain() {
		Run();
		LoseAfterSixJumps();
		gc.NewGame();
		Board("#######", "## ###", "#######");
		gc.JumpLeft();
		Assert.Equal(GameController.GameState.GameOver, gc.State);
		Assert.Equal(6, gc.Settings.Highscore);

		// Taps after the end of the game do nothing: the jump count stays 0 and the player stays
		// on the gap's row.
		gc.JumpRight();
		Assert.Equal(0, gc.GetCurrentJumpPos());
		Assert.Equal(1, Lines.PlayerOnLine);

		gc.NewGame();
		Assert.Equal(GameController.GameState.InMainMenu, gc.State);
		Assert.Equal(0, Lines.PlayerOnLine);
		// A new game starts in the menu with 15 to 18 rows above the player.
		Assert.InRange(Lines.GetCurrentLinesCount() - Lines.PlayerOnLine, 15, 18);
	}
}
