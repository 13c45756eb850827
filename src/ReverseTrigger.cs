/*
 * Child trigger of a ReverseEnemy that moves it between phases when something enters. Before exit,
 * the near side sets max speed, cancels the player's boost and counts a round, while the far side
 * sets isMaxSpeed false. After exit, only the far side acts: it turns off the attack area, enables
 * the distance readout if the countdown remains, and sets playEnd.
 */
using UnityEngine;
using System.Collections;

public class ReverseTrigger : MonoBehaviour {
	public enum SideType {
		TYPE_NEAR,
		TYPE_FAR
	}

	public SideType sideType;

	private void OnTriggerEnter(Collider collider) {
		ReverseEnemy reverseEnemy = transform.parent.GetComponent<ReverseEnemy>();
		if (!reverseEnemy.isEnemyExit) {
			reverseEnemy.isMaxSpeed = (sideType == SideType.TYPE_NEAR);
			if (sideType == SideType.TYPE_NEAR) {
				if (Player.self.accelerateEffect.activeSelf)
					Player.self.accelerateEffect.SetActive(false);
				Player.self.quickSpeed = 0.0f;
				if (reverseEnemy.GetRoundCount() == reverseEnemy.maxRoundCount) {
					// On the first round only, this trigger waits 5 to 7 seconds and then sets the
					// tool slot to 0.
					StartCoroutine("ShowYiJiBiSha");
				}
				reverseEnemy.SetRoundCount();
			}
		} else {
			if (sideType == SideType.TYPE_FAR) {
				reverseEnemy.normalAttack.SetActive(false);
				if (reverseEnemy.stopTime > 0.0f) {
					reverseEnemy.isShowMaxDistance = true;
				}

				// 新手指引
				if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE)) {
					Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_ENEMY_REVERSE);
				}

				reverseEnemy.playEnd = true;
			}
		}
	}

	private System.Collections.IEnumerator ShowYiJiBiSha() {
		float time = Random.Range(5.0f, 7.0f);
		yield return new WaitForSeconds(time);
		LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools5_YijiBisha, 0);
	}
}
