using UnityEngine;

public class SnowballTrigger : MonoBehaviour {
	void OnTriggerEnter (Collider collider)
	{
		// Only the hero is hurt, and not while dead, shielded by a skill, in the hurt flash, or invisible.
		if (collider.name.Equals("Player") && Player.self.m_playerState != PlayerState.dead
				&& !Player.self.skillManager.CheckSkillProtected() 
				&& !Player.self.modelControl.ShowHurtEffect ()
				&& !ItemsFactory.factory.IsItemInvisible ()) {
			if(Player.self.attribute.CurHp > 0)
			{
				int damage = GameConfig.GetAttackPower (EnemyManager.enemyLevel);
				Player.self.OnHurt (damage);
			}
			// Checked after the hit so the same contact can kill the player.
			if(Player.self.attribute.CurHp == 0)
			{
				Player.self.Dead(true);
			}
		}
	}
}
