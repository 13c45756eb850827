/*
 * Picks which behaviour runs on enable, ReverseEnemy when isReverseEnemy is set and
 * ReverseEnemyDrop otherwise, and disables both on disable so that the next enable makes the
 * choice again.
 */
using UnityEngine;

public class ReverseEnemyManager: MonoBehaviour {
	public ReverseEnemy reverseEnemy;
	public ReverseEnemyDrop reverseEnemyDrop;
	public bool isReverseEnemy;

	private void OnEnable() {
		if (isReverseEnemy) {
			reverseEnemy.enabled = true;
		} else {
			reverseEnemyDrop.enabled = true;
		}
	}

	private void OnDisable() {
		if (reverseEnemy.enabled)
			reverseEnemy.enabled = false;
		if (reverseEnemyDrop.enabled)
			reverseEnemyDrop.enabled = false;
	}

}
