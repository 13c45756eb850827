/*
 * Flies a pooled boss stone from a start point to a random target inside the player's boss-target
 * bounds, and damages the player on contact. SetStartPosition picks the target and solves the
 * start speeds. FixedUpdate then moves the stone along a constant-acceleration path, enables its
 * collider at attackTime and pools the stone once it is off screen. Dead, the player trigger and
 * the visibility check all end in Invisible, which runs once per launch, returns the object to
 * ObjectPool and lowers stoneBoss.stoneCount.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ForestBossStone : MonoBehaviour
{
	private void Awake()
	{
		this.trans = base.transform;
		this.renderers = base.GetComponentsInChildren<Renderer>();
	}

	private void FixedUpdate()
	{
		// During the player's super skill, curTime stops, so the path resumes where it left off.
		if (this.moveToPlayer && !Player.self.stopRunInSuperSkill && !this.isDead)
		{
			this.curTime += Time.deltaTime;
			if (this.curTime >= this.curStoneLevel.attackTime && !this.collider.activeSelf)
			{
				this.collider.SetActive(true);
			}
			this.trans.position = this.startPosition + this.GetMoveOffset(this.curTime);
			// Visibility is checked only after the collider is on, so a stone launched off screen
			// is not pooled before reaching view.
			if (!this.CheckRenderersVisible() && this.collider.activeSelf)
			{
				this.Invisible();
			}
		}
	}

	/// <summary>
	/// Each axis follows d = v0·t + a·t²/2: y uses the level gravity, axes across the player's
	/// facing use _accelerate, and the axis the player faces along moves at constant speed.
	/// </summary>
	public Vector3 GetMoveOffset(float time)
	{
		float x;
		if (this.CheckSameDirection(Vector3.right))
		{
			x = this.startSpeed.x * time;
		}
		else
		{
			x = this.startSpeed.x * time + this._accelerate * Mathf.Pow(time, 2f) / 2f;
		}
		float y = this.startSpeed.y * time + this.curStoneLevel.gravity * Mathf.Pow(time, 2f) / 2f;
		float z;
		if (this.CheckSameDirection(Vector3.forward))
		{
			z = this.startSpeed.z * time;
		}
		else
		{
			z = this.startSpeed.z * time + this._accelerate * Mathf.Pow(time, 2f) / 2f;
		}
		return Vector3.right * x + Vector3.up * y + Vector3.forward * z;
	}

	private Vector3 RandomPosition()
	{
		// Dividing curSpeed by deltaTime gives a per-second speed, so distance is how far the
		// player runs in totalTime; for example, curSpeed 0.5, deltaTime 0.02 and totalTime 2 give
		// 50.
		float distance = this.stoneBoss.isMove ? (this.curStoneLevel.totalTime * Player.self.curSpeed / Time.deltaTime) : 0f;
		Bounds bounds = Player.self.bossTarget.collider.bounds;
		float y = UnityEngine.Random.Range(bounds.center.y - bounds.extents.y, bounds.center.y + bounds.extents.y);
		float x;
		// Along the running axis the target is the bounds center pushed ahead in the facing
		// direction; the other axes are random within the bounds.
		if (this.CheckSameDirection(Vector3.right))
		{
			int sign = (Player.self.transform.forward == Vector3.right) ? 1 : -1;
			x = bounds.center.x + distance * sign;
		}
		else
		{
			x = UnityEngine.Random.Range(bounds.center.x - bounds.extents.x, bounds.center.x + bounds.extents.x);
		}
		float z;
		if (this.CheckSameDirection(Vector3.forward))
		{
			int sign = (Player.self.transform.forward == Vector3.forward) ? 1 : -1;
			z = bounds.center.z + distance * sign;
		}
		else
		{
			z = UnityEngine.Random.Range(bounds.center.z - bounds.extents.z, bounds.center.z + bounds.extents.z);
		}
		return new Vector3(x, y, z);
	}

	private bool CheckSameDirection(Vector3 direction)
	{
		return Player.self.transform.forward == -direction || Player.self.transform.forward == direction;
	}

	private bool CheckRenderersVisible()
	{
		for (int i = 0; i < this.renderers.Length; i++)
		{
			if (this.renderers[i] != null && this.renderers[i].isVisible)
			{
				return true;
			}
		}
		return false;
	}

	public bool IsGameObjectFree()
	{
		return !this.moveToPlayer;
	}

	public void SetStartPosition(Vector3 startPosition, List<Vector3> list, int level)
	{
		this.curTime = 0f;
		this.moveToPlayer = true;
		this.isDead = false;
		this.startPosition = startPosition;
		if (level >= this.stoneLevelAttribute.Length)
		{
			level = this.stoneLevelAttribute.Length - 1;
		}
		this.curStoneLevel = this.stoneLevelAttribute[level];
		// Tries up to 50 targets and accepts the first whose offset at attackTime is at least 20
		// units from every offset already in list; the fiftieth is added even if too close, so
		// each call adds exactly one entry.
		int maxTries = 50;
		for (int i = 0; i < maxTries; i++)
		{
			this.endPosition = this.RandomPosition();
			this.SetStartSpeed(startPosition, this.endPosition);
			Vector3 moveOffset = this.GetMoveOffset(this.curStoneLevel.attackTime);
			if (this.CheckStonesDistance(list, moveOffset))
			{
				list.Add(moveOffset);
				return;
			}
			if (i == maxTries - 1)
			{
				list.Add(moveOffset);
			}
		}
	}

	/// <summary>
	/// Solves v0 = Δ/T - a·T/2 so the path reaches endPosition at totalTime; for example, Δ 10, T 2
	/// and a 4 give v0 = 1, and 2 + 8 = 10.
	/// </summary>
	private void SetStartSpeed(Vector3 startPosition, Vector3 endPosition)
	{
		this._accelerate = UnityEngine.Random.Range(this.curStoneLevel.acceleration.min, this.curStoneLevel.acceleration.max);
		if (this.CheckSameDirection(Vector3.right))
		{
			this.startSpeed.x = (endPosition.x - startPosition.x) / this.curStoneLevel.totalTime;
		}
		else
		{
			this.startSpeed.x = (endPosition.x - startPosition.x) / this.curStoneLevel.totalTime - this._accelerate * this.curStoneLevel.totalTime / 2f;
		}
		this.startSpeed.y = (endPosition.y - startPosition.y) / this.curStoneLevel.totalTime - this.curStoneLevel.gravity * this.curStoneLevel.totalTime / 2f;
		if (this.CheckSameDirection(Vector3.forward))
		{
			this.startSpeed.z = (endPosition.z - startPosition.z) / this.curStoneLevel.totalTime;
		}
		else
		{
			this.startSpeed.z = (endPosition.z - startPosition.z) / this.curStoneLevel.totalTime - this._accelerate * this.curStoneLevel.totalTime / 2f;
		}
	}

	private bool CheckStonesDistance(List<Vector3> stonesPos, Vector3 position)
	{
		for (int i = 0; i < stonesPos.Count; i++)
		{
			if (Vector3.Distance(stonesPos[i], position) < 20f)
			{
				return false;
			}
		}
		return true;
	}

	private void Invisible()
	{
		// The moveToPlayer guard stops a trigger hit and the delayed Invoke from pooling the stone
		// or lowering stoneCount twice.
		if (this.moveToPlayer)
		{
			this.moveToPlayer = false;
			if (this.effect != null)
			{
				this.StopEffect(this.effect);
				this.effect.SetActive(false);
			}
			if (base.IsInvoking("Invisible"))
			{
				base.CancelInvoke("Invisible");
			}
			ObjectPool.self.addObject(base.gameObject);
			this.stoneBoss.stoneCount--;
		}
	}

	public bool CheckDead()
	{
		return this.isDead;
	}

	public void Dead(bool needSound)
	{
		this.isDead = true;
		this.collider.SetActive(false);
		if (this.ani == null)
		{
			this.Invisible();
		}
		else
		{
			this.PlayDead();
			base.Invoke("Invisible", this.ani[this.ani.clip.name].length);
		}
		if (needSound)
		{
			Player.self.modelControl.HitSound();
			Player.self.attack();
		}
	}

	public void PlayDeadAsSuperSkill()
	{
		this.Dead(false);
	}

	private void OnTriggerEnter(Collider collider)
	{
		// The stone is pooled on contact even if no damage follows; damage needs a living,
		// unprotected, non-invisible player for whom ShowHurtEffect returns false.
		if (collider.name == "Player" && !Player.self.stopRunInSuperSkill && !smoothfollow.self.isForestBossDead && !this.stoneBoss.CheckDead())
		{
			this.Invisible();
			if (Player.self.m_playerState != PlayerState.dead)
			{
				if (!Player.self.skillManager.CheckSkillProtected())
				{
					if (!ItemsFactory.factory.IsItemInvisible())
					{
						if (!Player.self.modelControl.ShowHurtEffect())
						{
							if (Player.self.attribute.CurHp > 0)
							{
								int attackPower = GameConfig.GetAttackPower(EnemyManager.enemyLevel + 2);
								Player.self.OnHurt(attackPower);
							}
							// This is checked after the hurt, so a hit that brings HP to 0 kills
							// the player.
							if (Player.self.attribute.CurHp == 0)
							{
								Player.self.Dead(true);
							}
						}
					}
				}
			}
		}
	}

	private void StopEffect(GameObject effect)
	{
		ParticleSystem[] componentsInChildren = effect.GetComponentsInChildren<ParticleSystem>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i] != null && componentsInChildren[i].isPlaying)
			{
				componentsInChildren[i].Stop();
				componentsInChildren[i].Clear();
			}
		}
	}

	public void PlayStand()
	{
		// Speed 0 at time 0 freezes the clip on its first frame; PlayDead replays it from the
		// start at normal speed.
		this.ani[this.ani.clip.name].speed = 0f;
		this.ani[this.ani.clip.name].time = 0f;
		this.ani.Play(this.ani.clip.name);
	}

	private void PlayDead()
	{
		this.ani[this.ani.clip.name].speed = 1f;
		this.ani[this.ani.clip.name].time = 0f;
		this.ani.Play(this.ani.clip.name);
	}

	public GameObject effect;

	public GameObject collider;

	private float _accelerate;

	private Transform trans;

	private Renderer[] renderers;

	private Vector3 startPosition;

	private Vector3 endPosition;

	private Vector3 startSpeed;

	private float curTime;

	private bool moveToPlayer;

	public StoneBoss stoneBoss;

	public Animation ani;

	public bool isDead;

	public StoneLevelAttribute[] stoneLevelAttribute;

	private StoneLevelAttribute curStoneLevel;
}
