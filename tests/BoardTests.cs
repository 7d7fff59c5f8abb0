/*
 * Checks where each kind of player move lands on boards built by Board, which puts the lowest row
 * first and the player on the middle box (index 3) of a seven-box lowest row: one step along a
 * row, a hop down to an enemy's row, a straight jump up, and a flight many rows ahead.
 */
using Xunit;

public class BoardTests : SceneTest {

	[Fact]
	public void PushesStraightJumpsFlightsAndJumpsDownLandOnTheirBoxes() {
		Run();
		// Row 1 holds an enemy on box 1; after the two pushes leave the player on box 3, jumping
		// down beside that enemy lands on row 0 box 1.
		Board("#######", "#<####", "#######", "######");
		Assert.Same(Lines.GetLineAt(0).GetBoxAt(2), Lines.PushLeft());
		Assert.Same(Lines.GetLineAt(0).GetBoxAt(3), Lines.PushRight());
		Assert.Same(Lines.GetLineAt(0).GetBoxAt(1), Lines.JumpDownBox(EnemyOn(1), true));

		Assert.Same(Lines.GetLineAt(2).GetBoxAt(3), Lines.JumpStraight(1));
		Assert.Equal(2, Lines.PlayerOnLine);

		// After a flight of 20 rows, at least 22 rows exist and the player sits two below the top
		// row, on the box the flight returned.
		BoxController flight = Lines.GetBoxFlightAfterLines(20);
		Assert.True(22 <= Lines.GetCurrentLinesCount());
		Assert.Equal(Lines.GetCurrentLinesCount() - 2, Lines.PlayerOnLine);
		Assert.Same(Lines.GetLineAt(Lines.PlayerOnLine), flight.onLine);
	}

	[Fact]
	public void MovesOntoAGapOrBeyondTheRowsGiveFallThroughBoxes() {
		Run();
		Board("## #<##", "######", "#######");
		// Row 0 has a gap at index 2, so one push left from 3 lands on it; the player still moves
		// there.
		Assert.True(Lines.PushLeft().isFallTrough);
		Assert.Equal(2, Lines.PlayerOnPos);
		Assert.True(Lines.JumpDownBox(EnemyOn(0), true).isFallTrough);

		Lines.ResetPlayerToZero();
		// From the middle of seven boxes, pushes reach 4, 5 and 6; the fourth runs past the end,
		// gives a fall-through box and leaves the position at 6.
		for (int i = 0; i < 3; i++) {
			Assert.False(Lines.PushRight().isFallTrough);
		}
		Assert.True(Lines.PushRight().isFallTrough);
		Assert.Equal(6, Lines.PlayerOnPos);
	}
}
