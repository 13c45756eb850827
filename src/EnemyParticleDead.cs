/*
 * Plays an enemy's death particles once its animation stops, then hides itself and recycles the
 * enemy. Each Update waits while the assigned animation plays. The first frame after that hides
 * the animation object and the blood, plays a sound for bomb-tagged enemies and starts every child
 * particle system. Once the longest system duration has elapsed, it notifies the listener, stops
 * the particles, deactivates itself and calls Recycle. An enemy must be supplied through
 * SetAnimation or SetEnemyDeadListener first, and Reset must run again before reuse because Awake
 * runs only once.
 */
using UnityEngine;

public class EnemyParticleDead : MonoBehaviour
{
	private void Awake()
	{
		this.Reset();
	}

	private void Update()
	{
		if (this.ani != null && this.ani.isPlaying)
		{
			return;
		}
		if (this.curTime < this.duration)
		{
			if (this.curTime == 0f)
			{
				if (this.ani != null)
				{
					this.ani.gameObject.SetActive(false);
				}
				if (this.enemy.blood != null)
				{
					this.enemy.blood.gameObject.SetActive(false);
				}
				if (this.enemy.transform.CompareTag("bomb") && LTUIInterface.instance.IsSoundOn)
				{
					GameObject.Find("Music/sound_bomb").GetComponent<AudioSource>().Play();
				}
				this.PlayParticle();
			}
			this.curTime += Time.deltaTime;
		}
		else
		{
			if (this.listener != null)
			{
				this.listener.callback();
			}
			this.StopParticle();
			base.gameObject.SetActive(false);
			this.enemy.manager.Recycle();
		}
	}

	public void Reset()
	{
		this.particles = base.transform.GetComponentsInChildren<ParticleSystem>();
		this.duration = this.GetMaxDuration();
		this.curTime = 0f;
	}

	/// <summary>
	/// Reads the first entry, so at least one child ParticleSystem is required.
	/// </summary>
	private float GetMaxDuration()
	{
		float maxDuration = this.particles[0].duration;
		for (int i = 1; i < this.particles.Length; i++)
		{
			maxDuration = Mathf.Max(maxDuration, this.particles[i].duration);
		}
		return maxDuration;
	}

	private void PlayParticle()
	{
		for (int i = 0; i < this.particles.Length; i++)
		{
			if (this.particles[i] != null)
			{
				this.particles[i].Play();
			}
		}
	}

	private void StopParticle()
	{
		for (int i = 0; i < this.particles.Length; i++)
		{
			if (this.particles[i] != null && this.particles[i].isPlaying)
			{
				this.particles[i].Stop();
				this.particles[i].Clear();
			}
		}
	}

	public void SetAnimation(Animation ani, Enemy enemy)
	{
		this.ani = ani;
		this.enemy = enemy;
	}

	public void SetEnemyDeadListener(IEnemyDeadListener listener, Enemy enemy)
	{
		this.listener = listener;
		this.enemy = enemy;
	}

	private float duration;

	private ParticleSystem[] particles;

	private float curTime;

	public IEnemyDeadListener listener;

	private Animation ani;

	private Enemy enemy;
}
