using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of boxes; even rows have a box more and sit between the boxes of the odd ones.
/// </summary>
public class BoxLineController : MonoBehaviour {

	private const float BOX_SPACING = 1.28f;

	/// <summary>
	/// The fall-through box that stands for any place beyond a row's ends.
	/// </summary>
	public static BoxController emptyBox;

	public LinesController linesController;

	private List<BoxController> boxes = new List<BoxController>();
	private Cache cache;

	public bool IsEven { get; private set; }
	public bool IsDisintigrating { get; private set; }

	public void Awake() {
		if (null == emptyBox) {
			emptyBox = new GameObject("EMPTY_BOX").AddComponent<BoxController>();
			emptyBox.isFallTrough = true;
		}
	}

	/// <summary>
	/// '#' a box, ' ' a fall-through box, 'A'..'Z' a box with that letter, '<' or '>' a box with an
	/// enemy walking left or right.
	/// </summary>
	public void InitLine(char[] cells, bool isEven) {
		IsEven = isEven;
		IsDisintigrating = false;
		boxes.Clear();
		for (int i = 0; i < cells.Length; i++) {
			char cell = cells[i];
			BoxController box = GetCache().GetObject(' ' == cell ? "EMPTY_BOX" : "BOX").GetComponent<BoxController>();
			box.transform.SetParent(transform, false);
			box.transform.localPosition = new Vector3(i * BOX_SPACING, 0f, 0f);
			box.onLine = this;
			box.onPos = i;
			box.letter = ('A' <= cell && cell <= 'Z') ? cell : '\0';
			boxes.Add(box);

			if ('<' == cell || '>' == cell) {
				HLineEnemyController enemy = GetCache().GetObject("HLINE_ENEMY").GetComponent<HLineEnemyController>();
				enemy.transform.SetParent(transform, false);
				enemy.transform.localPosition = box.transform.localPosition;
				enemy.SetOnBox(box);
				box.AddDynamicEnemy(enemy.gameObject);
				if ('<' == cell) {
					enemy.SetLeft();
				} else {
					enemy.SetRight();
				}
			}
		}
	}

	public int BoxCount() {
		return boxes.Count;
	}

	public BoxController GetBoxAt(int pos) {
		return boxes[pos];
	}

	public int GetLinePos() {
		return linesController.GetIndexOfLine(this);
	}

	/// <summary>
	/// Kills the enemies on the row, hands each box to a crumbling effect at its place and puts the
	/// row back in the pool.
	/// </summary>
	public void StartDisintegration() {
		IsDisintigrating = true;
		foreach (BoxController box in boxes) {
			box.KillEnemies();
			box.transform.SetParent(null);
			DisintegrateBoxController effect = GetCache().GetObject("BOX_DISINTEGRATE").GetComponent<DisintegrateBoxController>();
			effect.transform.position = box.transform.position;
			effect.box = box;
			effect.PlayDisintegrate();
		}
		GetCache().PutBoxLine(this);
	}

	private Cache GetCache() {
		if (null == cache) {
			cache = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().GetCache();
		}
		return cache;
	}
}
