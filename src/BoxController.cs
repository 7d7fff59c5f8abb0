using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One box of a row, or a fall-through one; it may carry a letter of the daily word and the enemies
/// standing on it.
/// </summary>
public class BoxController : MonoBehaviour {

	/// <summary>
	/// Half the spacing of the boxes in a row.
	/// </summary>
	public float hsize = 0.64f;
	public bool isFallTrough;
	public BoxLineController onLine;
	public int onPos;
	/// <summary>
	/// The letter of the daily word on this box, '\0' for none.
	/// </summary>
	public char letter;

	private List<GameObject> dynamicEnemies = new List<GameObject>();

	public void AddDynamicEnemy(GameObject enemy) {
		if (!dynamicEnemies.Contains(enemy)) {
			dynamicEnemies.Add(enemy);
		}
	}

	public void RemoveDynamicEnemy(GameObject enemy) {
		dynamicEnemies.Remove(enemy);
	}

	public void KillEnemies() {
		foreach (GameObject enemy in dynamicEnemies.ToArray()) {
			enemy.GetComponent<EnemyController>().Kill();
		}
	}
}
