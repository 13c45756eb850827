/*
 * Runs a pooled flyer launched for a stone boss. SetStartPosition picks a target near the player
 * and starts a climb; FixedUpdate raises the flyer by flyHeight over the length of the climb clip,
 * then flies it straight at the target and arms its collider after attackTime. Invisible returns
 * it to ObjectPool and lowers stoneBoss.planeCount once per flight. It is called when the armed
 * flyer leaves view, when it touches the player, or when the explosion from Dead has run for the
 * longest particle duration. moveToPlayer marks it as in use, which IsGameObjectFree reports.
 */
using UnityEngine;

public class SmallPlane : MonoBehaviour {
	public string flyUpName;
	public string flyForwardName;
	public Animation ani;
	public GameObject collider;
	public float flyHeight;			// 飞高高度
	public float totalTime;			// 飞行时间(赶路)
	public float attackTime;		// 追踪时间
	public StoneBoss stoneBoss;		// 石头Boss脚本
	public GameObject deadEffect;	// 死亡特效

	private Transform trans;
	private Renderer[] renderers;

	private bool moveToPlayer;		// 向玩家移动
	private bool isDead;			// 判断是否死亡, 飞机升空以后死亡

	private float curTime;			// 运行时间
	private float flyState;			// 飞行状态 0飞高高度 1飞行
	private float flyUpTime;		// 飞行高度时间
	private Vector3 startPosition;	// 开始位置
	private Vector3 endPosition;	// 结束位置
	private float flySpeed;			// 飞行速度
	
	private float deadTime;			// 死亡粒子系统播放时间
	private float curDeadTime;		// 现在死亡时间
	private float curTotalTime;		// 此次飞行时间
	
	private void Awake() {
		trans = transform;
		renderers = GetComponentsInChildren<Renderer>();
		flyUpTime = ani[flyUpName].length;
	}
	
	private void FixedUpdate() {
		if (isDead) {
			if (curDeadTime < deadTime) {
				curDeadTime += Time.deltaTime;
			} else {
				Invisible();
			}
			return;
		}
		
		// Flight pauses during the super skill, but the death countdown above does not.
		if (moveToPlayer && !Player.self.stopRunInSuperSkill) {
			if (flyState == 0) {
				if (curTime < flyUpTime) {
					// 飞高高度至flyHeight
					trans.position = startPosition + Vector3.up * curTime * flyHeight / flyUpTime;
					curTime += Time.deltaTime;
				} else {

					trans.position = startPosition + Vector3.up * flyHeight;
					// The model faces away from the target and flySpeed is negative, so moving
					// along forward * flySpeed carries it toward the target. The speed is distance
					// over curTotalTime: 60 units in 3 s gives -20.
					trans.forward = -(endPosition - trans.position).normalized;
					Vector3 forward = (endPosition - trans.position) / curTotalTime;
					flySpeed = -Vector3.Magnitude(forward);
					// 更新开始飞行位置
					startPosition = trans.position;

					flyState = 1;
					curTime = 0.0f;
					ani.Play(flyForwardName);
				}
			} else {
				curTime += Time.deltaTime;
				// The damage collider stays off for the first attackTime seconds of level flight.
				if (curTime >= attackTime && !collider.activeSelf) {
					collider.SetActive(true);
				}
				trans.position = startPosition + trans.forward * curTime * flySpeed;
				
				// The flyer is only recycled for leaving view once its collider is armed.
				if(!CheckRenderersVisible() && collider.activeSelf) {
					Invisible();
				}
			}
		}
	}
	
	public void SetStartPosition(Vector3 startPosition, bool isSlowly) {
		this.startPosition = startPosition;
		endPosition = RandomPosition();
		// isSlowly doubles the flight time.
		curTotalTime = isSlowly ? totalTime * 2.0f : totalTime;
		ani.gameObject.SetActive( true );
		deadEffect.SetActive( false );
		collider.SetActive( false );
		curTime = 0.0f;
		moveToPlayer = true;
		isDead = false;
		
		flyState = 0;
		
		ani.Play(flyUpName);
	}
	
	public bool IsGameObjectFree() {
		return !moveToPlayer;
	}
	
	private Vector3 RandomPosition() {
		// curSpeed is a distance per step, so dividing by deltaTime gives a speed per second, and
		// multiplying by the flight time gives how far ahead to aim. For example, 0.4 per 0.02 s
		// step is 20 per second, which over 3 s gives 60. The curTotalTime used is whatever value
		// the field holds when this is called. When the boss is not moving, the distance is 0 and
		// the target sits on the centre line of the bounds.
		float distance = stoneBoss.isMove ? curTotalTime * Player.self.curSpeed / Time.deltaTime : 0;
		Bounds bounds = Player.self.bossTarget.collider.bounds;
		float yy = Random.Range(bounds.center.y - bounds.extents.y, bounds.center.y + bounds.extents.y);
		float xx, zz;
		bool isX = CheckSameDirection(Vector3.right);
		if (isX) {
			int number = Player.self.transform.forward == Vector3.right ? 1 : -1;
			xx = bounds.center.x + distance * number;
		} else {
			xx = Random.Range(bounds.center.x - bounds.extents.x, bounds.center.x + bounds.extents.x);
		}
		bool isZ = CheckSameDirection(Vector3.forward);
		if (isZ) {
			int number = Player.self.transform.forward == Vector3.forward ? 1 : -1;
			zz = bounds.center.z + distance * number;
		} else {
			zz = Random.Range(bounds.center.z - bounds.extents.z, bounds.center.z + bounds.extents.z);
		}
		return new Vector3(xx, yy, zz);
	}
	
	private bool CheckSameDirection(Vector3 direction) {
		return ((Player.self.transform.forward == -direction) || (Player.self.transform.forward == direction));
	}
	
	/// <summary>
	/// The moveToPlayer guard keeps the pool return and the count decrement to once per flight.
	/// </summary>
	private void Invisible() {
		if (moveToPlayer) {
			moveToPlayer = false;
			ObjectPool.self.addObject(gameObject);
			stoneBoss.planeCount -= 1;
		}
	}

	public void Dead(bool needSound) {
		if (!isDead) {
			isDead = true;
			// 临时取消攻击区域避免玩家收到2次伤害
			collider.SetActive(false);
			// 临时取消飞机显示
			ani.gameObject.SetActive(false);
			// 小飞机爆炸特效
			deadEffect.SetActive(true);
			PlayParticles();
			// 死亡时间重置
			curDeadTime = 0.0f;
			if (needSound) {
				Player.self.modelControl.HitSound();
				Player.self.attack();
			}
		}
	}

	/// <summary>
	/// deadTime becomes the longest particle duration: 1.0 and 1.5 give 1.5.
	/// </summary>
	private void PlayParticles() {
		ParticleSystem[] particles = deadEffect.GetComponentsInChildren<ParticleSystem>();
		deadTime = 0.0f;
		for (int i = 0; i < particles.Length; ++i) {
			if (particles[i] != null) {
				if (particles[i].isPlaying) {
					particles[i].Stop();
					particles[i].Clear();
				}
				particles[i].Play();
				// duration时间为当前最大播放时间
				deadTime = Mathf.Max(deadTime, particles[i].duration);
			}
		}
	}
	
	public void PlayDeadAsSuperSkill() {
		Dead (false);
	} 
	
	/// <summary>
	/// The flyer counts as visible if any one of its renderers is seen by a camera.
	/// </summary>
	private bool CheckRenderersVisible() {
		foreach (Renderer renderer in renderers) {
			if (renderer != null && renderer.isVisible) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Touching the player always recycles the flyer. Damage, at the attack power of enemyLevel +
	/// 2, is dealt only if the player is alive, is not protected by a skill or the invisibility
	/// item, and modelControl.ShowHurtEffect() returns false.
	/// </summary>
	private void OnTriggerEnter(Collider collider) {
		if (collider.name == "Player" && !Player.self.stopRunInSuperSkill && !smoothfollow.self.isForestBossDead && !stoneBoss.CheckDead()) {
			Invisible();
			// HP值为0以后不能再增加Hp
			if (Player.self.m_playerState != PlayerState.dead && !Player.self.skillManager.CheckSkillProtected() && !ItemsFactory.factory.IsItemInvisible() && !Player.self.modelControl.ShowHurtEffect()) {
				if (Player.self.attribute.CurHp > 0) {
					int value = GameConfig.GetAttackPower(EnemyManager.enemyLevel + 2);
					Player.self.OnHurt(value);
				}
				
				if (Player.self.attribute.CurHp == 0) {
					Player.self.Dead(true);
				}
			}
		}
	}
}
