/*
 * Hits an enemy whose hero collider enters: fire rain deals 650, thunder 500, and with neither
 * active the enemy dies outright. ShowLostBlood maps the enemy's screen position into UI
 * resolution for the damage number.
 */
using UnityEngine;

public class SkillTrigger : MonoBehaviour {

	private void OnTriggerEnter(Collider collider) {
		if (collider.name.Equals("heroCollider")) {
			Transform parent = collider.transform.parent;
			EnemyManager manager = parent.parent.GetComponent<Enemy>().manager;
			if (!manager.CheckDead()) {
				if (Player.self.skillManager.CheckCommonSkill(SkillManager.CommonSkill.COMMON_SKILL_FIRERAIN)) {
					ShowLostBlood(manager, 650);
				} else if (Player.self.skillManager.CheckCommonSkill(SkillManager.CommonSkill.COMMON_SKILL_THUNDER)) {
					ShowLostBlood(manager, 500);
				} else {
					manager.PlayDead(true, false);
				}
			}
		}
	}

	// 闪电技能和火雨技能
	private void ShowLostBlood(EnemyManager manager, int lostBlood) {
		Vector3 npcscreenpos = Camera.main.WorldToScreenPoint(manager.enemy.transform.position);
		npcscreenpos.z = 0;
		int[] wh = LTUIInterface.instance.getResoureWH();
		// Example: a 1920-pixel-wide screen, a UI width of 960 and a screen x of 600 give 300.
		float x = npcscreenpos.x*wh[0]/Screen.width;
		float y = npcscreenpos.y*wh[1]/Screen.height;
		manager.OnSkillHurt(lostBlood,x, y);
	}
}
