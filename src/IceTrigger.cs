/*
 * When anything enters, kills the living enemy two levels up with a 50/50 flag, plays the ice hit,
 * then destroys the flying ice and this trigger.
 */
using System;
using UnityEngine;

public class IceTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		EnemyManager manager = base.transform.parent.parent.GetComponent<Enemy>().manager;
		if (!manager.CheckDead())
		{
			manager.PlayDead(UnityEngine.Random.Range(0, 2) == 0, false);
			IceManager ice = base.transform.root.GetComponent<IceManager>();
			ice.playIceHit = true;
			GameObject.Destroy(ice.iceFly);
			ice.PlayParticle(ice.iceHit);
			GameObject.Destroy(base.gameObject);
		}
	}
}
