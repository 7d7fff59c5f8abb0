using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes the rows of the stack: a solid start, then tiles of a few random rows with gaps, enemies
/// and the letters of the daily word.
/// </summary>
public class TileEngine {

	private const int EVEN_CELLS = 7;
	private const int ODD_CELLS = 6;
	private const int INITIAL_LINES = 3;
	private const int MIN_TILE_LINES = 2;
	private const int MAX_TILE_LINES = 4;
	private const int MAX_GAPS = 2;
	private const float ENEMY_PROB = 0.25f;

	private LinesController lc;
	private GameController gc;

	public TileEngine(LinesController lc, Cache cache, GameController gc) {
		this.lc = lc;
		this.gc = gc;
	}

	public void GenerateInitialTile() {
		for (int i = 0; i < INITIAL_LINES; i++) {
			lc.AddNewLine(SolidLine(0 == i % 2));
		}
	}

	/// <summary>
	/// linesFromPlayer rows stand from the player's row to the top, so the next row lies that many
	/// rows above the player.
	/// </summary>
	public void GenerateRandomTile(int linesFromPlayer) {
		int count = Random.Range(MIN_TILE_LINES, MAX_TILE_LINES + 1);
		for (int i = 0; i < count; i++) {
			char[] line = SolidLine(!lc.GetTopLine().IsEven);

			int gaps = Random.Range(0, MAX_GAPS + 1);
			for (int g = 0; g < gaps; g++) {
				int pos = Random.Range(0, line.Length);
				if (IsBox(line, pos - 1) && IsBox(line, pos + 1)) {
					line[pos] = ' ';
				}
			}

			if (Random.value < ENEMY_PROB) {
				line[RandomBoxPos(line)] = (Random.value < 0.5f) ? '<' : '>';
			}

			CharsConroller chars = gc.GetChars();
			if (chars.GenerateChar(gc.GetCurrentJumpPos() + linesFromPlayer + i)) {
				line[RandomBoxPos(line)] = chars.GetNextChar();
			}

			lc.AddNewLine(line);
		}
	}

	private char[] SolidLine(bool isEven) {
		return new string('#', isEven ? EVEN_CELLS : ODD_CELLS).ToCharArray();
	}

	private bool IsBox(char[] line, int pos) {
		return pos < 0 || pos >= line.Length || ' ' != line[pos];
	}

	private int RandomBoxPos(char[] line) {
		List<int> free = new List<int>();
		for (int i = 0; i < line.Length; i++) {
			if ('#' == line[i]) {
				free.Add(i);
			}
		}
		return free[Random.Range(0, free.Count)];
	}
}
