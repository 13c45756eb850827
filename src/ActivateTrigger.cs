/*
 * Wakes an enemy when something enters this trigger, which sits two levels below the enemy.
 * Bomb-tagged enemies run their appear sequence; live enemies in action mode start their action
 * once; running enemies are activated.
 */
using UnityEngine;

public class ActivateTrigger : MonoBehaviour
{	
	void OnTriggerEnter (Collider collider)
	{
		EnemyManager em = transform.parent.parent.GetComponent<Enemy> ().manager;
		if (transform.parent.parent.CompareTag ("bomb")) {
			em.enemy.enemyAppear.OnStart ();
		} else if (!em.CheckDead ()) {
			if (em.curActionMode) {
				// The relive object being active marks the action as already started, so repeat
				// entries do nothing.
				if (!em.enemy.relive.activeSelf) {
					em.enemy.relive.SetActive (true);
					em.PlayAnimation (em.enemy.actionName);
					em.isPlayAction = true;
					if (em.enemy.blood != null && !em.enemy.blood.gameObject.activeSelf) {
						em.enemy.blood.gameObject.SetActive (true);
					}
				}
			} else if (em.enemyType == EnemyManager.EnemyType.TYPE_RUN) {
				em.SetEnemyIsActive ();
			}
		}
		
	}
}
