/*
 * Reuses objects per tag: the constructor opens an empty pool for each prefab's tag, GetObject
 * takes the last returned object or clones the prefab and activates it, and PutObject deactivates
 * an object and stores it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool per tag of the scene's prefabs; objects are reused instead of created and destroyed.
/// </summary>
public class Cache {

	private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	public Cache(GameObject[] prefabs) {
		foreach (GameObject prefab in prefabs) {
			// A later prefab with the same tag replaces the earlier one.
			this.prefabs[prefab.tag] = prefab;
			pools[prefab.tag] = new List<GameObject>();
		}
	}

	public GameObject GetObject(string tag) {
		// A tag with no prefab throws KeyNotFoundException.
		List<GameObject> pool = pools[tag];
		GameObject go;
		if (0 < pool.Count) {
			go = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		} else {
			go = Object.Instantiate(prefabs[tag]);
		}
		go.SetActive(true);
		return go;
	}

	public void PutObject(GameObject go) {
		List<GameObject> pool = pools[go.tag];
		// Putting an object back twice is ignored.
		if (!pool.Contains(go)) {
			go.SetActive(false);
			pool.Add(go);
		}
	}

	public BoxLineController GetBoxLine() {
		return GetObject("BOX_LINE").GetComponent<BoxLineController>();
	}

	public void PutBoxLine(BoxLineController line) {
		PutObject(line.gameObject);
	}

	public void PutBox(BoxController box) {
		PutObject(box.gameObject);
	}
}
