/*
 * Restarts or stops groups of child particle systems for the weapon and super skill effects. Each
 * Play first stops and clears any running system, then restarts it with the given loop flag. The
 * weapon plays looped, and super skill effects play once.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{

    public GameObject weapon;
    public GameObject leftAttack;
    public GameObject rightAttack;
    public GameObject jumpAttack;
    public GameObject[] superSkill;

    void Start ()
    {

    }

    public ParticleSystem[] GetParticleSystems (GameObject effect)
    {
        // A null effect yields null, which the weapon methods treat as "nothing to play".
        if (effect == null)
            return null;
        return effect.GetComponentsInChildren<ParticleSystem> (true);
    }

    /// <summary>
    /// Every entry must be non-null, because each element is used without a check.
    /// </summary>
    public void Play (ParticleSystem[] particles, bool loop = false)
    {
        for (int i = 0; i < particles.Length; i++) {
            particles [i].loop = loop;
            // A running system is stopped and cleared so Play starts it fresh.
            if (particles [i].isPlaying) {
                particles [i].Stop ();
                particles [i].Clear ();
            }
            particles [i].Play ();
        }
    }

    public void Stop (ParticleSystem[] particles)
    {
        for (int i = 0; i < particles.Length; i++) {
            if (particles [i].isPlaying) {
                particles [i].Stop ();
                particles [i].Clear ();
            }
        }
    }

    public void PlayWeapon ()
    {
        // The object is activated only when the weapon field is set.
        ParticleSystem[] particles = GetParticleSystems (weapon);
        if (particles != null) {
            weapon.SetActive (true);
            Play (particles, true);
        }
    }

    public void StopWeapon ()
    {
        ParticleSystem[] particles = GetParticleSystems (weapon);
        if (particles != null) {
            Stop (particles);
            weapon.SetActive (false);
        }
    }

    public void PlaySuperSkill ()
    {
        if (superSkill != null) {
            for (int i = 0; i < superSkill.Length; i++) {
                superSkill [i].SetActive (true);
                // Each superSkill entry must be assigned, since the result of GetParticleSystems
                // goes straight to Play.
                Play (GetParticleSystems (superSkill [i]));
            }
        }
    }

    public void StopSuperSkill ()
    {
        if (superSkill != null) {
            for (int i = 0; i < superSkill.Length; i++) {
                Stop (GetParticleSystems (superSkill [i]));
                superSkill [i].SetActive (false);
            }
        }
    }
}
