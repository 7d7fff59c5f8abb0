/*
 * Restarts a box's disintegration animation. Disintegrated returns this effect object to the
 * GameController's Cache, and RemoveBox returns the linked box through PutBox.
 */
using UnityEngine;

public class DisintegrateBoxController : MonoBehaviour {

	public Animator anim;
	private Cache cache;
	public BoxController box;

	public void PlayDisintegrate() {
		// Normalized time 0 restarts the state from its first frame, even if it is already
		// playing.
		anim.Play (0, -1, 0f);
	}

	public void Disintegrated() {
		GetCache ().PutObject (this.gameObject);
	}

	public void RemoveBox() {
		GetCache ().PutBox (box);
	}

	public Cache GetCache() {
		if(null == cache) {
			GameController gc = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>();
			cache = gc.GetCache();
		}
		return cache;
	}
}
