/*
 * Runs a pooled minion after OnStart places it: it runs to a point beside the boss target, then
 * repeats attack and wait cycles until killed. Update calls the move, attack and delay steps in
 * that order, each gated by its own flag, and damage lands once per attack at the key frame. A hit
 * subtracts the player's attack from curHp, and death plays one of two clips and disables the
 * object once that clip ends.
 */
using UnityEngine;

public enum E_SmallEnemyState {
	item,
	normal,
	mix
}

public class SmallEnemy : MonoBehaviour {
	public string runName;
	public string actionName;
	public string attackName;
	public string leftHurtName;
	public string rightHurtName;
	public string dead1Name;
	public string dead2Name;
	public float runSpeed;
	public int keyFrame;
	public int totalFrame;
	public float delay;
	public Animation ani;
	public GameObject normalAttack;
	public enemyBlood blood;
	
	private bool showAnimation;
	private Vector3 start;
	private Vector3 end;
	private Transform trans;
	private float totalTime;
	private float curTime;
	private float curDelay;
	private int curHp;
	private int maxHp;
	private int power;
	private bool isDead;
	private bool isDelayMode;
	private float curAttackTime;
	private float totalAttackTime;
	private float keyFrameTime;
	private bool startAttack;
	private bool hasAttacked;

	private float curDeadTime;
	private float totalDeadTime;
	
	private void Awake() {
		trans = transform;
		totalAttackTime = ani[attackName].length;
		// Time of the damage frame within the attack clip: key frame 15 of 30 in a 1.2 s clip
		// gives 0.6 s.
		keyFrameTime = keyFrame * totalAttackTime / totalFrame;
	}
	
	private void Update() {
		if (isDead) {
			EnemyDeadLogic();
			return;
		}
		if (showAnimation) {
			AttackLogic();
			MoveLogic();
			EnemyDelayLogic();
		}
	}

	private void MoveLogic() {
		// Movement waits while an action clip queued before the run clip is still playing.
		if (ani.IsPlaying(runName)) {
			if (!normalAttack.activeSelf) {
				normalAttack.SetActive(true);
			}
			
			if (curTime < totalTime) {
				curTime += Time.deltaTime;
			}
			// On arrival the enemy snaps to the end point, faces opposite to the player's forward
			// and starts its first attack.
			if (curTime >= totalTime) {
				trans.position = end;
				trans.forward = -Player.self.transform.forward;
				ani.Play(attackName);
				curAttackTime = 0.0f;
				hasAttacked = false;
				startAttack = true;
			} else {
				// OnStart pointed forward at the end point, so this straight-line path reaches it
				// at totalTime.
				trans.position = start + trans.forward * curTime * runSpeed;
			}
		}
	}

	/// <summary>
	/// After the clip length has passed, the attack clip is frozen on its first frame as an idle
	/// pose and the enemy waits delay seconds.
	/// </summary>
	private void AttackLogic() {
		if (startAttack) {
			if (curAttackTime < totalAttackTime) {
				curAttackTime += Time.deltaTime;
				if (!hasAttacked && curAttackTime >= keyFrameTime) {
					hasAttacked = true;
					AttackPlayer();
				}
			} else {
				curDelay = delay;
				startAttack = false;
				isDelayMode = true;
				ani[attackName].speed = 0.0f;
				ani[attackName].time = 0.0f;
				ani.Play(attackName);
			}
		}
	}

	private void EnemyDelayLogic() {
		if (isDelayMode) {
			if (curDelay > 0.0f) {
				curDelay -= Time.deltaTime;
			} else {
				ani[attackName].speed = 1.0f;
				ani.Play(attackName);
				curAttackTime = 0.0f;
				hasAttacked = false;
				startAttack = true;
				isDelayMode = false;
			}
		}
	}

	private void EnemyDeadLogic() {
		if (curDeadTime < totalDeadTime) {
			curDeadTime += Time.deltaTime;
		} else {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Clearing the phase flags keeps a pooled enemy still until the next OnStart.
	/// </summary>
	private void OnDisable() {
		curDelay = 0.0f;
		showAnimation = false;
		startAttack = false;
		if (normalAttack.activeSelf)
			normalAttack.SetActive(false);
	}

	/// <summary>
	/// totalTime is distance over runSpeed: 30 units at 10 per second gives 3 s. Power and HP come
	/// from EnemyManager.enemyLevel at the time of the call.
	/// </summary>
	public void OnStart(bool isAction) {
		start = trans.position;
		end = RandomPosition();
		trans.forward = (end - start).normalized;
		curTime = 0.0f;
		totalTime = Vector3.Distance(start, end) / runSpeed;
		power = GameConfig.GetAttackPower(EnemyManager.enemyLevel);
		maxHp = GameConfig.GetMaxHitpoint(EnemyManager.enemyLevel);
		curHp = maxHp;
		
		showAnimation = true;
		isDead = false;
		isDelayMode = false;
		blood.Reset(maxHp, EnemyManager.enemyLevel);
		if (isAction && !actionName.Equals(string.Empty)) {
			ani.Play(actionName);
			ani.PlayQueued(runName);
		} else {
			ani.Play(runName);
		}

		// Restores the attack speed, which the wait phase sets to 0 and which stays at 0 if the
		// enemy is disabled mid-wait.
		ani[attackName].speed = 1.0f;

	}

	/// <summary>
	/// On the world axis the player faces along, it puts the point 40 units past the edge of the
	/// bounds in the player's facing direction; on the other axis it picks a random value inside
	/// the bounds. Height stays at the enemy's own y. If the player faces along neither x nor z,
	/// both axes are random.
	/// </summary>
	private Vector3 RandomPosition() {
		Bounds bounds = Player.self.bossTarget.collider.bounds;
		float y = trans.position.y;
		float x, z;
		bool isX = CheckSameDirection(Vector3.right);
		if (isX) {
			int number = Player.self.transform.forward == Vector3.right ? 1 : -1;
			x = bounds.center.x + (bounds.extents.x + 40) * number;
		} else {
			x = Random.Range(bounds.center.x - bounds.extents.x, bounds.center.x + bounds.extents.x);
		}
		bool isZ = CheckSameDirection(Vector3.forward);
		if (isZ) {
			int number = Player.self.transform.forward == Vector3.forward ? 1 : -1;
			z = bounds.center.z + (bounds.extents.z + 40) * number;
		} else {
			z = Random.Range(bounds.center.z - bounds.extents.z, bounds.center.z + bounds.extents.z);
		}
		return new Vector3(x, y, z);
	}

	private bool CheckSameDirection(Vector3 direction) {
		return ((Player.self.transform.forward == -direction) || (Player.self.transform.forward == direction));
	}

	/// <summary>
	/// Damage is the role attack plus 0 to 9, doubled by the item: 100 + 5 gives 105, or 210 when
	/// doubled. The blood bar drops by this amount on a surviving hit and is set to 0 on death.
	/// </summary>
	public void OnHurt(bool isLeft, float x, float y, Vector3 hitPoint) {
		if (curHp > 0) {
			// 玩家攻击力
			int playerAttack = LTUIInterface.instance.GetRoleCurrentAttack(-1);
			playerAttack += Random.Range(0, 10);
			// 具有双倍伤害技能
			if (ItemsFactory.factory.CheckAItemUsed (ItemType.ITEM_DOUBLEATTACK)) {
				playerAttack *= 2;
			}
			curHp -= playerAttack;

			Player.self.modelControl.HitSound();

			GameConfig.CreateBloodEffect(hitPoint);
			GameConfig.ShowLostLifeUI(new Vector3(x, y, 0), playerAttack);

			if (curHp > 0) {
				string curName = isLeft ? leftHurtName : rightHurtName;
				if (ani.IsPlaying(curName)) {
					ani.Stop();
				}
				ani.Play(curName);

				blood.curValue -= playerAttack;
			} else {
				isDead = true;
				blood.curValue = 0.0f;
				string curName = Random.Range(0, 2) == 0 ? dead1Name : dead2Name;
				ani.Play(curName);
				totalDeadTime = ani[curName].length;
				curDeadTime = 0.0f;
				normalAttack.SetActive( false );
			}
		}
	}

	public void PlayDeadAsSuperSkill() {
		if (!isDead) {
			isDead = true;
			blood.curValue = 0.0f;
			string curName = Random.Range(0, 2) == 0 ? dead1Name : dead2Name;
			ani.Play(curName);
			totalDeadTime = ani[curName].length;
			curDeadTime = 0.0f;
			normalAttack.SetActive( false );
		}
	}

	/// <summary>
	/// The player's Dead is called only when HP is exactly 0 after the hit.
	/// </summary>
	private void AttackPlayer() {
		if (Player.self.attribute.CurHp > 0) {
			Player.self.OnHurt(power);
		}
		
		if (Player.self.attribute.CurHp == 0) {
			Player.self.Dead(true);
		}
	}
	
}
