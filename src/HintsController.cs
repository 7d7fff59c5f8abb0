/*
 * Shows the tap-to-jump hints until the player once reaches a jump position above 15, then keeps
 * them hidden through a saved flag. Start reads the flag and fills in the texts. NewGame restarts
 * a half-second timer, and Update then reveals the left hint. GameStarted hides the hints, and
 * GameOver decides whether to set the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintsController : MonoBehaviour
{
	private const string DONT_SHOW_HINTS="HINTS";

	public Animator leftAnimator;
	public Animator rightAnimator;

	public Text tapToJumpLeftText;
	public Text tapToJumpRightText;

	float time;

	bool dontShowHints;

	GameController gc;
	// Use this for initialization
	public void Start ()
	{
		// GetInt returns 0 for a key that was never saved, so a fresh install shows the hints.
		dontShowHints=PlayerPrefs.GetInt (DONT_SHOW_HINTS)==1;
		tapToJumpLeftText.text = Texts.TapToJumpLeftHint;
		tapToJumpRightText.text = Texts.TapToJumpRightHint;

		if (dontShowHints) {
			this.gameObject.SetActive(false);
			return;
		}
		// gc is only looked up when hints are enabled, and GameOver returns before using it
		// otherwise.
		gc = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

		leftAnimator.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (time < 0.5f) {
			time += Time.deltaTime;
			if (time >= 0.5f) {

				leftAnimator.gameObject.SetActive(true);
			}
		}
	}

	public void GameStarted(){
		this.gameObject.SetActive (false);
	}

	public void NewGame(){
		if (dontShowHints)
			return;
		this.gameObject.SetActive (true);
		time = 0;

		leftAnimator.gameObject.SetActive(false);
	}

	public void GameOver(){

		if (dontShowHints) {
			return;
		}
		if (gc.GetCurrentJumpPos () > 15) { //all is learned need not to show again
			dontShowHints=true;
			PlayerPrefs.SetInt (DONT_SHOW_HINTS, 1);
            PlayerPrefs.Save();
		}
	}
}
