/*
 * Tells the parent ForestBossStone to die by super skill when a collider tagged SuperSkill enters
 * this child trigger.
 */
using UnityEngine;

public class SmallStoneTrigger : MonoBehaviour {
	private void OnTriggerEnter(Collider collider) {
		if (collider.CompareTag("SuperSkill")) {
			ForestBossStone stone = transform.parent.GetComponent<ForestBossStone>();
			stone.PlayDeadAsSuperSkill();
		}
	}
}
