/*
 * In enemy-road touch mode, any entering collider not tagged Attack or Skill marks the enemy two
 * levels up as jump-attackable.
 */
using UnityEngine;

public class JumpAttackTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (Player.self.isEnemyRoadTouchMode && collider.tag != "Attack" && collider.tag != "Skill")
		{
			EnemyManager manager = base.transform.parent.parent.GetComponent<Enemy>().manager;
			manager.isCanJumpAttack = true;
		}
	}
}
