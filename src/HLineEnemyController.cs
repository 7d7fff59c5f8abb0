using UnityEngine;

/// <summary>
/// Enemy that walks along its own row, jumping one box sideways each time it must jump and turning
/// back at a gap or the row's end.
/// </summary>
public class HLineEnemyController : DynamicEnemyController
{
	bool jumpLeft=true;

	public HLineEnemyController ()
	{
	}

	public override void Start ()
	{
		base.Start ();
	}

	public override void Update ()
	{
		base.Update ();

		if (gc.IsPlaying && this.gameObject.activeSelf) {
			if(mustJump){
				BoxController b = onLine.linesController.JumpHorizontalBox (this, jumpLeft);
				// A gap or the row's end ahead reverses direction and retries once; if both sides
				// are blocked the enemy stays put and waits again before the next try.
				if (b.isFallTrough) {
					jumpLeft = !jumpLeft;
					Flip();
					b=onLine.linesController.JumpHorizontalBox (this, jumpLeft);
				}
				
				if (!b.isFallTrough) { //can jump needed 
					Attack();
					JumpTo (b);
				} else {
					ResetEnemy ();
				}
			}
		}
	}

	public void SetRight(){
		jumpLeft = false;
		// Facing right is a negative x scale; the absolute value keeps this correct whatever the
		// current sign is.
		spriteBody.transform.localScale = new Vector3 (-Mathf.Abs(spriteBody.transform.localScale.x), spriteBody.transform.localScale.y, spriteBody.transform.localScale.z);
	}

	public void SetLeft(){
		jumpLeft=true;
		spriteBody.transform.localScale = new Vector3 (Mathf.Abs(spriteBody.transform.localScale.x), spriteBody.transform.localScale.y, spriteBody.transform.localScale.z);
	}
	private void Flip(){
		// Negating x toggles facing, so it must stay in step with every change of jumpLeft.
		spriteBody.transform.localScale =new  Vector3(-spriteBody.transform.localScale.x, spriteBody.transform.localScale.y, spriteBody.transform.localScale.z);
	}

	public override void ResetEnemy(){
		base.ResetEnemy ();
	}
}
