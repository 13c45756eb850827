/*
 * Plays every particle system and legacy Animation under this object, inactive children included,
 * either once or on loop. It plays once at Start, and both modes can also be run from the
 * component's context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour
{
	void Start ()
	{
		PlayOnce ();
	}

	[ContextMenu("Play Loop")]
	public void PlayLoop ()
	{
		// Passing true includes children that are inactive.
		ParticleSystem[] psis = GetComponentsInChildren<ParticleSystem> (true);
		foreach (ParticleSystem psi in psis) {
			psi.loop = true;
			psi.Play ();
		}

		Animation[] anis = GetComponentsInChildren<Animation> (true);
		foreach (Animation ani in anis) {
			ani.wrapMode = WrapMode.Loop;
			ani.Play ();
		}
	}

	[ContextMenu("Play Once")]
	public void PlayOnce ()
	{
		ParticleSystem[] psis = GetComponentsInChildren<ParticleSystem> (true);
		foreach (ParticleSystem psi in psis) {
			psi.loop = false;
			psi.Play ();
		}

		Animation[] anis = GetComponentsInChildren<Animation> (true);
		foreach (Animation ani in anis) {
			ani.wrapMode = WrapMode.Once;
			ani.Play ();
		}
	}

}
