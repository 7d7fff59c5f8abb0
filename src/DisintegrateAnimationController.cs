/*
 * Plays a disintegration animation on a pooled object; Terminated hands the object back to the
 * GameController's Cache.
 */
using UnityEngine;

public class DisintegrateAnimationController : MonoBehaviour {

	private Animator anim;
	private Cache cache;
	public string animName = "EnemyDisintegrateAnimation";

	// Use this for initialization
	public void Start () {
		anim = GetComponent<Animator> ();
	}

	public void PlayAnim() {
		// PlayAnim can run before Start, for example right after the object is taken from the
		// cache, so the Animator is fetched here if it is still missing.
		if (null == anim) {
			anim = GetComponent<Animator> ();
		}
		anim.Play (animName);
	}

	public void Terminated() {
		GetCache ().PutObject (this.gameObject);
	}

	public Cache GetCache() {
		// The cache is found once through the object tagged "GameController" and then reused.
		if(null == cache) {
			GameController gc = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController>();
			cache = gc.GetCache();
		}
		return cache;
	}
}
