/*
 * Runs a freeze effect: it plays its own particles, freezes nearby enemies once at the start, then
 * waits duration and hides itself. Callers poll playEffectEnd to learn when it has finished or
 * been stopped.
 */
using UnityEngine;
using System.Collections;

public class ForzenManager : MonoBehaviour
{
	public float duration = 0;
	public float distance = 0;
	public bool playEffectEnd = false;

	public void OnStart ()
	{
		playEffectEnd = false;
		StartCoroutine ("PlayForzenEffect");
	}

	public void Stop ()
	{
		StopCoroutine ("PlayForzenEffect");
		playEffectEnd = true;
		gameObject.SetActive (false);
	}

	IEnumerator PlayForzenEffect ()
	{
		gameObject.SetActive (true);
		PlayParticle (gameObject);
		SetForzenEnemy ();
		yield return new WaitForSeconds (duration);
		playEffectEnd = true;
		gameObject.SetActive (false);
	}

	void SetForzenEnemy ()
	{
		// Every child of GameControl.enemys is checked. An enemy is frozen only if it is revived,
		// alive, not flying normally, and closer to the player than distance, so a distance of 0
		// freezes none.
		int childCount = GameControl.enemys.transform.childCount;
		for (int i = 0; i < childCount; i++) {
			Enemy enemy = GameControl.enemys.transform.GetChild (i).GetComponent<Enemy> ();
			if (enemy != null && enemy.manager != null && enemy.relive.activeSelf && !enemy.manager.CheckDead ()
				&& !enemy.manager.isFlyNormal && Vector3.Distance (enemy.transform.position, Player.self.transform.position) < distance) {
				// The freeze length comes from the player's fourth common skill, not from this
				// component's duration.
				float time = Player.self.commonSkill [3].duration;
				enemy.manager.SetForzenEffect (time);
			}
		}
	}

	void PlayParticle (GameObject effect)
	{
		ParticleSystem[] particles = effect.GetComponentsInChildren<ParticleSystem> ();
		for (int i = 0; i < particles.Length; i++) {
			if (particles [i] != null) {
				// Playing systems are stopped and cleared so the effect restarts cleanly.
				if (particles [i].isPlaying) {
					particles [i].Stop ();
					particles [i].Clear ();
				}
				particles [i].Play ();
			}
		}
	}
}
