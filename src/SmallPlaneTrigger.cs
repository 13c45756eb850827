/*
 * Kills the parent SmallPlane, without sound, when a collider tagged SuperSkill enters this child
 * trigger.
 */
using UnityEngine;

public class SmallPlaneTrigger : MonoBehaviour {
	private void OnTriggerEnter(Collider collider) {
		if (collider.CompareTag("SuperSkill")) {
			SmallPlane plane = transform.parent.GetComponent<SmallPlane>();
			plane.PlayDeadAsSuperSkill();
		}
	}
}
