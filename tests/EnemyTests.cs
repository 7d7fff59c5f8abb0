/*
 * Steps enemy movement along rows with timed frames: an enemy waits, hops box to box, turns at a
 * row end or gap, ends the game when it reaches the player's box, and dies with its row when that
 * row crumbles.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest {

	[Fact]
	public void AnEnemyWaitsThenHopsOntoThePlayersBoxAndEndsTheGame() {
		Run();
		// The enemy starts on box 0 of row 1, facing right; one jump left puts the player on box 2
		// of that row.
		Board("#######", ">#####", "#######");
		gc.JumpLeft();
		HLineEnemyController enemy = EnemyOn(1);
		// After 0.4 s it has not moved yet; within 2 s more it covers two boxes and reaches the
		// player.
		SceneBuilder.Play(0.4f);
		Assert.Equal(0, enemy.OnBox.onPos);
		Assert.Equal(GameController.GameState.Playing, gc.State);
		SceneBuilder.Play(2f);
		Assert.Equal(2, enemy.OnBox.onPos);
		Assert.Equal(GameController.GameState.GameOver, gc.State);
	}

	[Theory]
	[InlineData("<######", 1)]
	[InlineData("##> ###", 1)]
	public void AnEnemyTurnsAtTheRowsEndOrAGap(string row, int expectedPos) {
		Run();
		Board("#######", "######", row);
		gc.JumpLeft();
		SceneBuilder.Play(0.8f);
		Assert.Equal(expectedPos, EnemyOn(2).OnBox.onPos);
	}

	[Fact]
	public void ACrumblingRowKillsItsEnemies() {
		Run();
		Board("#######", "#>####", "#######", "######", "#######", "######");
		HLineEnemyController enemy = EnemyOn(1);
		// Five jumps push row 1, the enemy's row, out of the bottom, so the enemy is hidden and a
		// death animation plays at its x position.
		for (int i = 0; i < 5; i++) {
			gc.JumpLeft();
		}
		Assert.False(enemy.gameObject.activeSelf);
		DisintegrateAnimationController effect = Assert.Single(Host.FindComponents<DisintegrateAnimationController>());
		Assert.Equal(enemy.transform.position.x, effect.transform.position.x);
		Assert.Contains("EnemyDisintegrateAnimation", effect.GetComponent<Animator>().Played);
	}
}
