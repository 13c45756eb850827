/*
 * Turns a live, grounded enemy toward a point ahead of the player and plays its attack, unless the
 * player is invisible.
 */
using UnityEngine;

public class AttackTrigger : MonoBehaviour
{

    void OnTriggerEnter ()
    {
		if (!Player.self.skillManager.CheckInvisible ()) {
			EnemyManager em = transform.parent.parent.GetComponent<Enemy> ().manager;
			if (!em.CheckDead () && !em.IsFlyHurt && !em.isFlyNormal) {
				float dis = 50;
				// With dis at 50, the enemy faces a spot 50 units in front of the player.
				em.enemy.transform.forward = (Player.self.transform.position + Player.self.transform.forward * dis - em.enemy.transform.position).normalized;
				em.PlayAnimation (em.enemy.attackName);
			}
		}
    }

}
