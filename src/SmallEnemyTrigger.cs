/*
 * Kills the parent SmallEnemy when a collider tagged SuperSkill enters this child trigger.
 */
using UnityEngine;

public class SmallEnemyTrigger : MonoBehaviour {
	private void OnTriggerEnter(Collider collider) {
		if (collider.CompareTag("SuperSkill")) {
			SmallEnemy smallEnemy = transform.parent.GetComponent<SmallEnemy>();
			smallEnemy.PlayDeadAsSuperSkill();
		}
	}
}
