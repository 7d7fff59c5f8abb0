/*
 * A base enemy that finds the GameController and AudioManager by tag in Start and fires its Attack
 * animation trigger. On Kill it marks itself dying and places a disintegration effect from the
 * cache at its position. ResetEnemy clears IsDying so a pooled enemy can be reused.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	public bool IsDying = false;
	protected GameController gc;
	protected AudioManager am;
	public Animator anim;

	public BoxController OnBox {
		get;
		set;
	}

	// Use this for initialization
	public virtual void Start () {
		// gc and am stay null until Start has run.
		gc = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
		am = GameObject.FindGameObjectWithTag ("GameController").GetComponent<AudioManager> ();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public void Attack() {
		anim.SetTrigger("Attack");
	}

	public virtual void Kill() {
		IsDying = true;
		// The effect comes from the cache under this key and is placed on the enemy before it
		// plays.
		GameObject go = gc.GetCache ().GetObject ("ENEMY_DISINTEGRATE_ANIM");
		go.transform.position = this.transform.position;
		DisintegrateAnimationController dac = go.GetComponent<DisintegrateAnimationController> ();
		dac.PlayAnim ();
	}

	public virtual void ResetEnemy() {
		IsDying = false;
	}
}
