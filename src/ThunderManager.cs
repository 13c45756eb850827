/*
 * Activates thunder effects one by one, restarting each effect's particles. It waits timeInterval
 * between effects and duration after the last, then sets playEffectEnd and hides itself. Disabling
 * the object, through Stop or the end of the chain, also hides every thunder child.
 */
using UnityEngine;
using System.Collections;

public class ThunderManager : MonoBehaviour
{
    public GameObject[] thunders;
    public bool playEffectEnd = false;
    public float duration = 0.5f;
    public float timeInterval = 0.4f;

    public void OnStart ()
    {
        playEffectEnd = false;
        // Started by name so that Stop can halt it. The object has to be active for the coroutine
        // to start.
        StartCoroutine ("PlayThunderEffect");
    }

    public void Stop ()
    {
        StopCoroutine ("PlayThunderEffect");
        playEffectEnd = true;
        gameObject.SetActive (false);
    }

    void OnDisable ()
    {
        for (int i = 0; i < thunders.Length; i++) {
            if(thunders[i].activeSelf)
                thunders [i].SetActive (false);
        }
    }

    IEnumerator PlayThunderEffect ()
    {
		for (int i = 0; i < thunders.Length; i++) {
			thunders [i].SetActive (true);
			PlayParticle (thunders [i]);
			// With four thunders and the default values, the chain takes 0.4 × 3 + 0.5 = 1.7
			// seconds.
			if (i == thunders.Length - 1) {
				yield return new WaitForSeconds (duration);
			} else {
				yield return new WaitForSeconds (timeInterval);
			}
		}
		playEffectEnd = true;
		gameObject.SetActive (false);
    }

    void PlayParticle (GameObject thunder)
    {
        ParticleSystem[] particles = thunder.GetComponentsInChildren<ParticleSystem> ();
        for (int i = 0; i < particles.Length; i++) {
            if (particles [i] != null) {
                // Only a running system is stopped and cleared, so Play restarts it from the
                // beginning.
                if (particles [i].isPlaying) {
                    particles [i].Stop ();
					particles [i].Clear ();
                }
                particles [i].Play ();
            }
        }
    }
}
