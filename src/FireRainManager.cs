/*
 * Plays a chain of fire rain effects one after another, then reports the end through playEffectEnd
 * and hides itself. OnDisable hides every child effect, whether the chain finished or Stop cut it
 * short.
 */
using UnityEngine;
using System.Collections;

public class FireRainManager : MonoBehaviour
{
	public GameObject[] firerains;
	public float duration = 0.5f;
	public float timeInterval = 0.4f;
	public bool playEffectEnd = false;

	public void OnStart ()
	{
		playEffectEnd = false;
		// The coroutine is started by name so Stop can end it by the same name. The object must be
		// active, because Unity can't start a coroutine on an inactive object.
		StartCoroutine ("PlayFiresEffect");
	}

	public void Stop ()
	{
		StopCoroutine ("PlayFiresEffect");
		playEffectEnd = true;
		gameObject.SetActive (false);
	}

	void OnDisable ()
	{
		for (int i = 0; i < firerains.Length; i++) {
			if(firerains[i].activeSelf)
				firerains [i].SetActive (false);
		}
	}

	IEnumerator PlayFiresEffect ()
	{
		for (int i = 0; i < firerains.Length; i++) {
			firerains [i].SetActive (true);
			PlayParticle (firerains [i]);
			// Each effect is followed by timeInterval and the last one by duration. With three
			// effects and the defaults, that is 0.4 + 0.4 + 0.5 = 1.3 seconds.
			if (i == firerains.Length - 1) {
				yield return new WaitForSeconds (duration);
			} else {
				yield return new WaitForSeconds (timeInterval);
			}
		}
		playEffectEnd = true;
		gameObject.SetActive (false);
	}

	void PlayParticle (GameObject fireRain)
	{
		ParticleSystem[] particles = fireRain.GetComponentsInChildren<ParticleSystem> ();
		for (int i = 0; i < particles.Length; i++) {
			if (particles [i] != null) {
				// A system that is still playing is stopped and cleared first, so Play restarts it
				// from the beginning.
				if (particles [i].isPlaying) {
					particles [i].Stop();
					particles [i].Clear();
				}
				particles [i].Play();
			}
		}
	}
}
