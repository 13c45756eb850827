/*
 * When the Player enters, flags the living enemy two levels up: isFlyNormalNotAttack for normal
 * fliers, otherwise isFlyNormalNotFly.
 */
using System;
using UnityEngine;

public class FlyFallTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		if (collider.name.Equals("Player"))
		{
			EnemyManager enemyManager = base.transform.parent.parent.GetComponent<Enemy>().manager;
			if (!enemyManager.CheckDead())
			{
				if (!enemyManager.isFlyNormal)
				{
					enemyManager.isFlyNormalNotFly = true;
				}
				else
				{
					enemyManager.isFlyNormalNotAttack = true;
				}
			}
		}
	}
}
