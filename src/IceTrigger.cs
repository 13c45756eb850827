using System;
using UnityEngine;

public class IceTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider collider)
	{
		// Any collider triggers this, not only the player.
		EnemyManager component = base.transform.parent.parent.GetComponent<Enemy>().manager;
		if (!component.CheckDead())
		{
			// Picks one of two death variants at random; Range(0, 2) returns 0 or 1.
			component.PlayDead(UnityEngine.Random.Range(0, 2) == 0, false);
			IceManager component2 = base.transform.root.GetComponent<IceManager>();
			component2.playIceHit = true;
			GameObject.Destroy(component2.iceFly);
			component2.PlayParticle(component2.iceHit);
			// Destroys only this trigger, so the ice cannot hit a second time.
			GameObject.Destroy(base.gameObject);
		}
	}
}
