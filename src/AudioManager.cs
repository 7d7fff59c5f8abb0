/*
 * Plays the enemy-jump sound through the one AudioSource assigned to enemyJump.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource enemyJump;

	public void PlayEnemyJump() {
		enemyJump.Play();
	}
}
