/*
 * On any entry, activates the living reverse boss: enables its normal attack, plays its round, and
 * opens its tutorial with an attack tip.
 */
using UnityEngine;

public class ReverseActiveTrigger : MonoBehaviour
{
	private void OnTriggerEnter()
	{
		ReverseEnemy reverseEnemy = BossManager.self.reverseBoss.GetComponent<ReverseEnemy>();
		if (!reverseEnemy.CheckDead())
		{
			reverseEnemy.normalAttack.SetActive(true);
			reverseEnemy.PlayRound();
			reverseEnemy.SetEnemyActive();
			Player.self.tutorialManager.EnterTutoral(Tutorial.TutorialType.TYPE_ENEMY_REVERSE);
			Player.self.tutorialManager.ShowAttackTipBox();
		}
	}
}
