/*
 * An enemy stands on a box and sets mustJump once the player is within START_ON_DISTANCE lines for
 * longer than WAIT_TIME. JumpTo plays a sound and starts a coroutine that moves the enemy in an
 * arc to a target box. Halfway through the jump it moves its registration from the old box to the
 * target and notifies the GameController. If the target is fall-through or inactive, or the enemy
 * is dying, it falls and returns to the cache.
 */
using UnityEngine;
using System.Collections;

public class DynamicEnemyController : EnemyController {

	public GameObject spriteBody;

	private const float WAIT_TIME = 0.5F;
	private const float SIMPLE_JUMP_TIME = 0.2F;
	private const int START_ON_DISTANCE = 8;
	private const float MIN_HOP_HEIGHT = 0.2F;

	private float watingTime;
	protected bool mustJump;
	private Vector3 localPosition = Vector3.zero;

	protected enum EnemyState{
		OnBox, InJump
	}

	protected EnemyState enemyState;

	public BoxLineController onLine {
		get;
		set;
	}

	// Use this for initialization
	public override void Start () {
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update ();
		if (gc.IsPlaying) {
			switch (enemyState) {
				case EnemyState.OnBox: 
					// Distance is the box's line minus the player's line, so lines behind the
					// player (negative values) also count. The wait time builds only in frames in
					// range and is not cleared when the player leaves range.
					if(START_ON_DISTANCE >= GetDistToPlayer()) {
						watingTime += Time.deltaTime;
						if(WAIT_TIME < watingTime) {
							mustJump = true;
						}
					}
					break;
				case EnemyState.InJump: 
					break;
			}
		}
	}

	private int GetDistToPlayer() {
		return onLine.GetLinePos () - onLine.linesController.PlayerOnLine;
	}

	public void SetOnBox(BoxController bc) {
		OnBox = bc;
		onLine = bc.onLine;
		enemyState = EnemyState.OnBox;
	}

	public void JumpTo(BoxController to) {
		mustJump = false;
		am.PlayEnemyJump ();
		StartCoroutine (Jumping (to, SIMPLE_JUMP_TIME));
	}

	IEnumerator Jumping (BoxController target, float time)
	{
		if (null == target) {
			print ("target is null!!!");
			yield break;
		}
		enemyState = EnemyState.InJump;
		Vector2 start = transform.position;
		float i = 0f;
		float rate = 1f / time;
		// Arc height is half the vertical gap, with a minimum of 0.2; a target 1.0 higher gives a
		// hop of 0.5.
		float hopHeight = Mathf.Max (MIN_HOP_HEIGHT, Mathf.Abs (target.transform.position.y - start.y) * 0.5F);
		bool isMovedToTheNewLocation = false;
		while (i < 1) {
			// While the game is not playing, the loop only yields, so i stays put and the jump
			// resumes afterwards.
			if (gc.IsPlaying) {
				if(IsDying) {
					break;
				}
				// The box switch happens once, past the midpoint. A fall-through or inactive
				// target is never joined, so OnBox stays on the original box.
				if(!isMovedToTheNewLocation && i > 0.5F) {
					isMovedToTheNewLocation = true;
					if(!target.isFallTrough && !IsDying && target.gameObject.activeSelf) {
						InJumpMoveToTarget(target);
					}
				}
				i += Time.deltaTime * rate;
				// sin(πi) is 0 at both ends and 1 at i = 0.5, so the hop peaks halfway. i can pass
				// 1 on the last frame.
				float hop = Mathf.Sin (Mathf.PI * i);
				float y = hop * hopHeight;
				transform.position = Vector2.Lerp (start, target.transform.position, i) + Vector2.up * y;
				// The local x and y are kept and local z is written as 0, the value localPosition
				// keeps.
				localPosition.x = transform.localPosition.x;
				localPosition.y = transform.localPosition.y;
				transform.localPosition = localPosition;
			}
			yield return null;
		}

		if (target.isFallTrough || IsDying || !target.gameObject.activeSelf) {
			// A fall-through target is returned to the cache along with the enemy.
			if(target.isFallTrough) {
				// remove the box that just passed through
				gc.GetCache().PutObject(target.gameObject);
			}
			FallDownAndDie();
		}
	}

	private void InJumpMoveToTarget(BoxController target) {
		// ResetEnemy sets the state back to OnBox and clears the wait timer, so waiting starts
		// over on the new box.
		ResetEnemy ();
		OnBox.RemoveDynamicEnemy (this.gameObject);
		OnBox = target;
		OnBox.AddDynamicEnemy (this.gameObject);
		gc.DynamicEnemyArivedAt (OnBox);
		SetOnBox (OnBox);
	}

	public override void Kill() {
		base.Kill ();
		OnBox.RemoveDynamicEnemy (this.gameObject);
		FallDownAndDie();
	}

	private void FallDownAndDie() {
		OnBox.RemoveDynamicEnemy (this.gameObject);
		gc.GetCache ().PutObject (this.gameObject);
		ResetEnemy ();
	}

	public void FaceLeftDir(bool left) {
		// The rotation is reset first, so repeated calls set the facing rather than stacking 180°
		// turns.
		spriteBody.transform.rotation = Quaternion.identity;
		if (left) {
			spriteBody.transform.Rotate (Vector3.up, 180f);
		}
	}

	// Reset
	public override void ResetEnemy() {
		base.ResetEnemy ();
		enemyState = EnemyState.OnBox;
		mustJump = false;
		watingTime = 0;
	}
}
