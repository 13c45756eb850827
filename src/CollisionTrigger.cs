/*
 * Sits on a child collider two levels below an Enemy and settles contacts between that enemy and
 * the player's colliders, which it tells apart by tag. On entry it chooses, in order, enemy death
 * from protection or SuperSkill, or else player damage when the player is not attacking; bomb
 * enemies respond only to SuperSkill. On exit from an Attack collider it clears the combo and
 * switches off the enemy's attack colliders.
 */
using UnityEngine;

public class CollisionTrigger : MonoBehaviour
{

		void OnTriggerEnter (Collider collider)
		{
				// Dead enemies are skipped first, so a corpse never triggers any outcome below.
				EnemyManager manager = transform.parent.parent.GetComponent<Enemy> ().manager;
				if (manager.CheckDead ()) {
						return;
				}

				if (transform.parent.parent.CompareTag ("bomb")) {
						if (collider.CompareTag ("SuperSkill")) {
								manager.PlayDead (true, false);		
						}
						return;
				}

				//移动模式，停留在地上攻击的关卡 敌人主动攻击
				if (Player.self.isEnemyRoadTouchMode && collider.CompareTag ("Attack")) {
						if (!(manager.curActionMode && manager.isPlayAction && manager.enemy.relive.activeSelf)) {
								manager.enemy.normalAttack.SetActive (true);
						}
				}

				// CheckInvincible is false for Attack and SuperSkill colliders, so those always
				// fall through to the later branches.
				if (CheckInvincible (collider) && !Player.self.skillManager.CheckInvisible ()) {
						manager.PlayDead (Player.self.isPlayAttack1, false);
				} else if (collider.CompareTag ("SuperSkill")) {
						manager.PlayDeadAsSuperSkill ();
				} else {
						// Contact hurts the player only when the player is not attacking, or
						// always in road-touch mode, and never from Attack or Skill colliders or
						// while skill protection is on.
						if (!Player.self.doingAttack || Player.self.isEnemyRoadTouchMode) {
								if (!collider.CompareTag ("Attack") && !Player.self.skillManager.CheckSkillProtected () && !collider.CompareTag ("Skill")) {
										if (!Player.self.openAutoAttack) {//角色 被怪物攻击
												OnPlayerHurt (manager);
										} else {			
												// With auto attack on, contact kills the enemy
												// instead; the first argument is true only when
												// shiftDistance is positive.
												manager.PlayDead (Player.self.shiftDistance > 0.0f, false);
										}
								}
						}
				}
		}

		void OnTriggerExit (Collider collider)
		{
				EnemyManager manager = transform.parent.parent.GetComponent<Enemy> ().manager;
				if (collider.CompareTag ("Attack") && !manager.IsFlyHurt && !transform.parent.parent.CompareTag ("bomb") && !manager.isFlyNormal) {
						Player.self.attribute.ComboCount = 0;								
				}	
				if (collider.CompareTag ("Attack")) {
						if (manager.enemy.jumpAttack != null && manager.enemy.jumpAttack.activeSelf) {
								manager.enemy.jumpAttack.SetActive (false);
						}
			
						if (manager.enemy.normalAttack.activeSelf && !manager.isFlyNormal) {
								manager.enemy.normalAttack.SetActive (false);
						}				
						manager.isCanJumpAttack = false;						
				}
		}

		void OnPlayerHurt (EnemyManager manager)
		{
				if (Player.self.m_playerState != PlayerState.dead && !Player.self.skillManager.CheckInvisible ()
						&& !Player.self.modelControl.ShowHurtEffect () && !manager.IsFlyHurt && !manager.isFlyNormal && !Player.self.hasFlyEnemy && !manager.IsForzenEffect ()) {					
						if (Player.self.attribute.CurHp > 0) {
								Player.self.OnHurt (manager.power);
						}
						// This is checked separately so that a hit bringing HP to exactly zero
						// also kills the player in the same call.
						if (Player.self.attribute.CurHp == 0) {
								Player.self.Dead (true);
						}						
				}
		}

		bool CheckInvincible (Collider collider)
		{
				return (Player.self.skillManager.CheckSkillProtected () || (ItemsFactory.factory.IsItemInvisible () && !collider.CompareTag ("Skill")))
			&& !collider.CompareTag ("Attack") && !collider.CompareTag ("SuperSkill");
		}		
	
	
}
