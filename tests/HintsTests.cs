/*
 * Follows the tutorial hints: shown in the main menu with the left-jump text, the left hand
 * animation appearing after a short delay, hidden while playing, and shown again at each new game
 * until a game passes jump 15, after which no run shows them again.
 */
using Xunit;

public class HintsTests : SceneTest {

	[Fact]
	public void HintsShowAtEachNewGameUntilAGamePassedJump15() {
		Run();
		HintsController hints = gc.hints;
		Assert.Equal(Texts.TapToJumpLeftHint, hints.tapToJumpLeftText.text);
		Assert.True(hints.gameObject.activeSelf);
		Assert.False(hints.leftAnimator.gameObject.activeSelf);
		// The hand animation appears only after about half a second.
		SceneBuilder.Play(0.6f);
		Assert.True(hints.leftAnimator.gameObject.activeSelf);

		LoseAfterSixJumps();
		Assert.False(hints.gameObject.activeSelf);
		gc.NewGame();
		Assert.True(hints.gameObject.activeSelf);
		Assert.False(hints.leftAnimator.gameObject.activeSelf);

		// Safe jumps pass jump 15; then left taps go on until a fall ends the game.
		while (gc.GetCurrentJumpPos() <= 15) {
			SafeJump();
		}
		while (GameController.GameState.GameOver != gc.State) {
			Tap(true);
		}
		gc.NewGame();
		Assert.False(hints.gameObject.activeSelf);

		// A new run shows no hints even after the delay, so this is kept between runs.
		Run();
		SceneBuilder.Play(0.6f);
		Assert.False(gc.hints.gameObject.activeSelf);
	}
}
