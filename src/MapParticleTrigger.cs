/*
 * Entering plays, through the player's particle manager, the particle systems found for the
 * assigned particle object.
 */
using UnityEngine;

public class MapParticleTrigger : MonoBehaviour {
	/// <summary>
	/// 触碰后出现置顶的粒子特效，如果led等
	/// </summary>
	public GameObject particle;
	
	void OnTriggerEnter(){
		ParticleSystem[] particles= Player.self.modelControl.GetParticleManager().GetParticleSystems(particle);
		Player.self.modelControl.GetParticleManager().Play(particles, false);
		
	}
}
