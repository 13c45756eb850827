/*
 * Flies an ice projectile forward for lifeTime seconds, then destroys it. Once playIceHit is set,
 * it slows to a quarter speed and is destroyed only when every particle system started by the last
 * PlayParticle call has stopped. Movement and timing pause while the game is paused.
 */
using UnityEngine;

public class IceManager : MonoBehaviour
{
    public GameObject iceFly;
    public GameObject iceHit;
    private float curTime;
    public bool playIceHit = false;
    private ParticleSystem[] particles;
    [HideInInspector]
    public Vector3 forward;
    public float speed = 5;
    public float lifeTime = 1;

    void Awake ()
    {
    }

    void Update ()
    {
        if (curTime < lifeTime && !Player.self.CheckGamePause ()) {
            curTime += Time.deltaTime;
            // After a hit the projectile keeps drifting at speed / 4; with a speed of 5, that is
            // 1.25 units per second.
            transform.Translate (Vector3.forward * Time.deltaTime * (playIceHit ? speed / 4 : speed));
        }
        if (playIceHit) {
            if (IsParticlePlayOver ())
                Destroy (gameObject);
        } else if (curTime >= lifeTime) {
            StopParticle ();
            Destroy (gameObject);
        }
    }

    /// <summary>
    /// The particles previously cached are stopped and cleared first. The array is then replaced by
    /// the children of the given object, which become the systems that IsParticlePlayOver and
    /// StopParticle look at.
    /// </summary>
    public void PlayParticle (GameObject gameObject)
    {
        StopParticle ();
        particles = gameObject.transform.GetComponentsInChildren<ParticleSystem> ();
        for (int i = 0; i < particles.Length; i++) {
            if (particles [i] != null) {
                particles [i].Play ();
            }
        }
    }

    private void StopParticle ()
    {
        if (particles != null) {
            for (int i = 0; i < particles.Length; i++) {
                if (particles [i] != null && particles [i].isPlaying) {
                    particles [i].Stop ();
                    particles [i].Clear ();
                }
            }
        }
    }

    /// <summary>
    /// This returns true only when no cached system is still playing, and it relies on PlayParticle
    /// having filled the array.
    /// </summary>
    bool IsParticlePlayOver ()
    {
        for (int i = 0; i < particles.Length; i++) {
            if (particles [i] != null && particles [i].isPlaying) {
                return false;
            }
        }
        return true;
    }
}
