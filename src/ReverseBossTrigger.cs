/*
 * A SuperSkill-tagged collider kills the parent reverse enemy through its super-skill death.
 */
using UnityEngine;

public class ReverseBossTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.CompareTag("SuperSkill"))
		{
			ReverseEnemy reverseEnemy = base.transform.parent.GetComponent<ReverseEnemy>();
			reverseEnemy.PlayDeadAsSuperSkill();
		}
	}
}
