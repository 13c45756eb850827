/*
 * Runs an enemy that moves just ahead of or behind the player across three lanes, takes hits and
 * finally pulls away or dies. FixedUpdate moves it each physics step relative to
 * Player.self.curSpeed, then runs the lane switch, the sideways shift and the random turn
 * animation. ReverseTrigger drives its phases by setting isMaxSpeed, isShowMaxDistance and playEnd
 * and by calling SetRoundCount. Awake caches hit points, stopTime and the death clip length, and
 * OnEnable restores every per-run field from them, so a pooled object starts fresh each time.
 * OnHurt lowers both hitPoint and the blood bar, and Dead spawns a box and coins, pauses the
 * camera and schedules the hide.
 */
using UnityEngine;

public class ReverseEnemy : MonoBehaviour {
	/// <summary>
	/// Awake copies this into total_hp, and OnEnable restores hitPoint from it on every reuse.
	/// </summary>
	public int hitPoint = 10000;
	public int lostBlood = 10;
	public float maxSpeed = 100.0f;
	public float minSpeed = -100.0f;
	public float endSpeed = 200.0f;
	public GameObject normalAttack;
	public GameObject collider;
	public bool isMaxSpeed;
	public bool isEnemyExit;
	public bool playEnd;
	/// <summary>
	/// SetRoundCount counts curRoundCount down from this value and sets isEnemyExit on the call
	/// after it reaches zero; with 3, the fourth call sets it.
	/// </summary>
	public int maxRoundCount = 3;
	/// <summary>
	/// FixedUpdate consumes this countdown, so Awake keeps the starting value in maxStopTime for
	/// OnEnable to restore.
	/// </summary>
	public float stopTime = 5.0f;
	public Animation ani;
	public enemyBloodPlane blood;
	public float attackMultiple;
	/// <summary>
	/// Indexed by GetReverseLevel as level[levelIndex - 1], so levelIndex counts from 1.
	/// </summary>
	public int[] level;
	public static int levelIndex;
	private int curLevel;
	public float quickSpeed = 50.0f;
	public string runName;
	public string leftHurtName;
	public string rightHurtName;
	public string rollName;
	public string roundName;
	public string deadName;
	private Transform trans;
	private int total_hp;
	private int curRoundCount;
	private int roadIndex;
	private float curChangeTime;
	private float totalChangeTime;
	private PlayerShift playerShift;
	private float maxStopTime;
	private bool isDead;
	private bool isShowBoss;
	private float totalDeadTime;
	/// <summary>
	/// Running sum of sideways shift distances since enable; CreateMysteryBox subtracts it to drop
	/// the box back on the lane where the enemy started.
	/// </summary>
	private float offset_x;
	public bool isShowMaxDistance;
	private float maxDistance;
	/// <summary>
	/// Player speed sampled once by InitMaxDistance; zero means it has not been sampled yet.
	/// </summary>
	private float curPlayerSpeed;
	private bool isPlayAgain;
	private bool isEnemyActive;
	private float curRoundTime;
	private float roundTime;

	private void Awake() {
		trans = transform;
		total_hp = hitPoint;
		maxStopTime = stopTime;
		// Spaces out the death coins and sets the Invoke delays in Dead.
		totalDeadTime = ani[deadName].length;
	}

	private void FixedUpdate() {
		// 无敌技能判定
		if (Player.self.stopRunInSuperSkill) {
			// 无敌技能中 停止判断
			return;
		}

		// isEnemyActive is false after OnEnable until SetEnemyActive is called, so a freshly
		// enabled enemy stands still.
		if (isDead || !isEnemyActive) {
			return;
		}

		// 回头追击逻辑
		if (playEnd) {
			if (stopTime > 0.0f) {
				InitMaxDistance();
				stopTime -= Time.deltaTime;
				// curSpeed is used as a distance per step, not scaled by deltaTime, so this keeps
				// pace exactly with the player during the countdown.
				trans.Translate(Vector3.forward * Player.self.curSpeed);
				if (curPlayerSpeed != 0.0f && isShowMaxDistance) {
					// Remaining distance shown in the UI: speed 2 with 5 s left gives 50. On the
					// frame stopTime drops below zero the value turns negative, is clamped to 0
					// and the readout is switched off.
					int distance = (int)(curPlayerSpeed * stopTime * 5.0f);
					if (distance < 0) {
						distance = 0;
						isShowMaxDistance = false;
					}

					LTUIInterface.instance.setChaseAfterDistance(distance);
				}
			} else {
				if (isShowMaxDistance) {
					isShowMaxDistance = false;
					LTUIInterface.instance.setChaseAfterDistance(0);
				}
				
				stopTime = 0.0f;
                // isShowBoss makes ShowBossAndCreateRoad run only once per enable; Dead checks the
                // same flag.
                if (!isShowBoss)
                {
                    isShowBoss = true;
                    GameConfig.ShowBossAndCreateRoad(false);
                }
				// The extra deltaTime * endSpeed on top of the player's speed makes the enemy pull
				// away once the countdown is over.
				trans.Translate(Vector3.forward * (Player.self.curSpeed + Time.deltaTime * endSpeed));
			}
		} else {
			// With maxSpeed 100 and a 0.02 s step, the enemy moves 2 units per step more than the
			// player; with minSpeed -100 it moves 2 less.
			float curSpeed = Player.self.curSpeed + (isMaxSpeed ? maxSpeed : minSpeed) * Time.deltaTime;
			trans.Translate(Vector3.forward * curSpeed);
		}

		// 消失判定
		if (Vector3.Distance(Player.self.transform.position, trans.position) > Player.self.enemyVisibleDistance && isEnemyActive) {
			InVisible();
		}

		// 播放动画
		if (!ani.isPlaying) {
			PlayRun();
		}

		// 左右切换逻辑
		ChangeRoadLogic();

		// 闪避逻辑
		HandShiftLogic();

		// 转身
		TurnRoundLogic();
	}

	public void SetEnemyActive() {
		isEnemyActive = true;
	}

	/// <summary>
	/// Called on every countdown step but acts only on the first one where the readout is on and
	/// the player is moving; the maximum uses the same speed * time * 5 scale as the per-step
	/// distance.
	/// </summary>
	private void InitMaxDistance() {
		if (isShowMaxDistance && curPlayerSpeed == 0.0f) {
			curPlayerSpeed = Player.self.curSpeed;
			if (curPlayerSpeed != 0.0f) {
				maxDistance = Player.self.curSpeed * stopTime;
				LTUIInterface.instance.setMaxChaseAfterDistance((int)(maxDistance * 5.0f));
				LTUIInterface.instance.SetLeftBtnIndex(1);
			}
		}
	}

	private void OnEnable() {
		isMaxSpeed = false;
		isEnemyExit = false;
		playEnd = false;
		isDead = false;

		isShowBoss = false;
		isEnemyActive = false;
		roadIndex = 1;
		curRoundCount = maxRoundCount;
		curChangeTime = 0.0f;
		offset_x = 0;
		curPlayerSpeed = 0.0f;
		isShowMaxDistance = false;
		isPlayAgain = false;
		totalChangeTime = Random.Range(4.0f, 6.0f);
		// A new PlayerShift with zero distance means no sideways move is pending after reuse.
		playerShift = new PlayerShift(0.0f);
		hitPoint = total_hp;
		blood.Reset(hitPoint, GetReverseLevel());
		stopTime = maxStopTime;
		ResetRoundTime();
		PlayRun();
	}

	/// <summary>
	/// A levelIndex past the end of the array uses the last entry: with 3 levels and levelIndex 5
	/// it returns level[2].
	/// </summary>
	private int GetReverseLevel() {
		if (levelIndex <= level.Length) {
			return level[levelIndex - 1];
		} else {
			return level[level.Length - 1];
		}
	}

	/// <summary>
	/// Before exit, the enemy changes lane every 4 to 6 seconds at random. After exit, it heads
	/// back to the middle lane as soon as no shift is running.
	/// </summary>
	private void ChangeRoadLogic() {
		if (!isEnemyExit) {
			if (curChangeTime < totalChangeTime) {
				curChangeTime += Time.deltaTime;
			} else {
				curChangeTime = 0.0f;
				totalChangeTime = Random.Range (4.0f, 6.0f);
				GetRandomRoadIndex();
			}
		} else {
			if (roadIndex != 1 && !playerShift.showAnimation)
				GetRandomRoadIndex();
		}
	}

	/// <summary>
	/// Applies this step's part of the shift along the enemy's right axis and adds it to offset_x.
	/// </summary>
	private void HandShiftLogic() {
		if (playerShift.showAnimation) {
			playerShift.Update();
			transform.position += transform.right * playerShift.deltaDistance;
			offset_x += playerShift.deltaDistance;
		}
	}

	/// <summary>
	/// Every 5 to 10 seconds it plays the turn clip, but only while running, so hurt, roll and
	/// death clips are not cut off; the timer restarts either way.
	/// </summary>
	private void TurnRoundLogic() {
		if (curRoundTime < roundTime) {
			curRoundTime += Time.deltaTime;
		} else {
			ResetRoundTime();
			if (ani.IsPlaying(runName))
				PlayRound();
		}
	}

	private void ResetRoundTime() {
		curRoundTime = 0.0f;
		roundTime = Random.Range(5.0f, 10.0f);
	}

	/// <summary>
	/// Lanes are 0, 1 and 2, each one Player.self.shiftDistance apart and reached in 0.3. From
	/// either side lane it always goes back to the middle; from the middle it picks a side at
	/// random. While rolling it does nothing, and ChangeRoadLogic has already reset its timer, so
	/// the next try waits a full interval.
	/// </summary>
	private void GetRandomRoadIndex() {
		if (ani.IsPlaying(rollName)) {
			return;
		}
	
		float curDistance = Mathf.Abs(Player.self.shiftDistance);
		if ( roadIndex == 0 ) {
			roadIndex = 1;
			playerShift.StartShift (curDistance, 0.3f);
		} else if ( roadIndex == 1 ) {
			// The integer Random.Range excludes the upper bound, so this yields 0 or 1.
			bool left = Random.Range(0, 2) == 1;
			roadIndex = left ? 0 : 2;
			playerShift.StartShift(left ? -curDistance : curDistance, 0.3f);
		} else {
			roadIndex = 1;
			playerShift.StartShift (-curDistance, 0.3f);
		}

		playerShift.Reset();
	}

	/// <summary>
	/// Restarts the chase in play-again mode. stopTime 0 means that a later playEnd skips the
	/// countdown and goes straight to pulling away, and ReverseTrigger then leaves the distance
	/// readout off. isPlayAgain turns on the damage multiplier and turns off rolls.
	/// </summary>
	public void SetPlayAgain() {
		stopTime = 0.0f;
		playEnd = false;
		isEnemyExit = false;
		isMaxSpeed = false;
		curRoundCount = maxRoundCount;
		normalAttack.SetActive (true);
		Player.self.quickSpeed = quickSpeed;
		Player.self.accelerateEffect.SetActive (true);
		isPlayAgain = true;
	}
	
	public void SetRoundCount() {
		if (curRoundCount > 0) {
			curRoundCount -= 1;
		} else {
			isEnemyExit = true;
		}
	}
	
	public int GetRoundCount() {
		return curRoundCount;
	}
	
	/// <summary>
	/// Damage is lostBlood times damageFactor, times attackMultiple in play-again mode: 10 * 2 *
	/// 1.5 gives 30. A surviving hit outside play-again mode rolls when HP first drops through 80%
	/// or 60%. For example, with 10000 total HP a hit taking it from 8005 to 7985 crosses 0.8. Only
	/// one threshold is checked per hit because of the break.
	/// </summary>
	public void OnHurt(Vector3 position, bool isLeft) {
		if (hitPoint > 0) {
			int damageFactor = 1;
			// Taken before damage so that the roll check can compare the HP ratio before and after
			// the hit.
			float curHpRate = ((float)hitPoint) / ((float)total_hp);

			// 具有双倍伤害技能
			if (ItemsFactory.factory.CheckAItemUsed (ItemType.ITEM_DOUBLEATTACK)) {
				damageFactor = 2;
			}
			// 兼容再战一次有加成机制
			if (isPlayAgain) {
				// The float product is truncated to an int before it is subtracted.
				hitPoint -= (int)(lostBlood * attackMultiple * damageFactor);
				blood.curValue -= (int)(lostBlood * attackMultiple * damageFactor);
			} else {
				hitPoint -= lostBlood * damageFactor;
				blood.curValue -= lostBlood * damageFactor;
			}

			// 判断死亡
			if (hitPoint <= 0) {
				Dead ();
			} else {
				// 只有非再战一次模式才允许翻滚
				if (!isPlayAgain) {
					// 翻滚逻辑判定
					float nextHpRate = ((float)hitPoint) / ((float)total_hp);
					float[] hpRateArray = new float[] { 0.8f, 0.6f };
					for (int i = 0; i < hpRateArray.Length; i++) {
						if ( curHpRate > hpRateArray[i] && nextHpRate <= hpRateArray[i]) {
							if (!playerShift.showAnimation) {
								PlayRoll();
							}
							break;
						}
					}
				}

				// Every hit that does not kill drops one coin at the hit point.
				CreateCoins(position);
			}
		}
	}

	/// <summary>
	/// The isDead guard makes this run once even when both a normal hit and a super skill reach it.
	/// </summary>
	public void Dead() {
		if (!isDead) {
			isDead = true;
			blood.curValue = 0.0f;
			hitPoint = 0;
			// 自动去除一击必杀可用标识
			LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools5_YijiBisha, -1);
			StopCoroutine("ShowYiJiBiSha");

			// 宝箱
			CreateMysteryBox();

			// 创建落有金币
			int coinCount = Random.Range(20, 30);
			StartCoroutine("CreateReverseCoins", coinCount);
            UIgameEffect.instance.ResetYiJiBisha();
			PlayDead();
			// 设置玩家不移动
			Player.self.quickSpeed = 0.0f;
			// Pause摄像机
			if (!isShowBoss)
			{
                isShowBoss = true;
				GameConfig.ShowBossAndCreateRoad(true);
			}
			smoothfollow.self.isPauseCamera = true;
			// 临时优化 Dead时 加速效果还会继续播放
			if (Player.self.accelerateEffect.activeSelf)
				Player.self.accelerateEffect.SetActive(false);
			Player.self.quickSpeed = 0.0f;
			// The camera resumes when the death clip ends, and the object hides 0.5 s later.
			Invoke("InVisible", totalDeadTime + 0.5f);
			Invoke("ResumeCameraMove", totalDeadTime);
		}
	}

	public bool CheckDead() {
		return isDead;
	}
	
	private void ResumeCameraMove() {
		smoothfollow.self.isPauseCamera = false;
	}

	/// <summary>
	/// Takes a pooled coin and places it before activating it, so it does not appear at its old
	/// position.
	/// </summary>
	private void CreateCoins(Vector3 position, bool showEffect = true) {
		// 新手指引
		if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE)) {
			Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_ENEMY_REVERSE);
		}

		GameObject coin = ObjectPool.self.getObject("coin");
		coin.transform.position = position;
		coin.transform.rotation = Quaternion.identity;
		coin.SetActive(true);
		Item01Trigger trigger = coin.GetComponent<Item01Trigger>();
		trigger.ShowCoinEffect(position, showEffect);
	}

	public void PlayDeadAsSuperSkill() {
		if (!isDead) {
			if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_ENEMY_REVERSE)) {
				Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_ENEMY_REVERSE);
			}
			Dead();
		}
	}

	/// <summary>
	/// Random.Range(0,100) yields 0 to 99, so the first pool key is used 70% of the time and the
	/// second 30%.
	/// </summary>
	private void CreateMysteryBox() {
		GameObject box;
		int randm = Random.Range(0,100);
		if (randm < 70) {
			box = ObjectPool.self.getObject("bluefushi");
		} else {
			box = ObjectPool.self.getObject("yellowdfushi");
		}
		box.SetActive(true);
		// 调整箱子偏移
		box.transform.position = trans.position - trans.right * offset_x;
		box.transform.rotation = trans.rotation;
		box.transform.parent = GameControl.items.transform;
	}

	/// <summary>
	/// With a 2 s death clip and 20 coins, batches come 0.1 s apart. The loop runs count + 1
	/// batches, and each batch makes typeNum + 1 coins, which is 2 or 3.
	/// </summary>
	private System.Collections.IEnumerator CreateReverseCoins(int count) {
		float time = totalDeadTime / count;
		for (int i = 0; i <= count; i++){
			int typeNum = Random.Range(1, 3);
			for (int j = 0; j <= typeNum; j++) {
				CreateCoins (RandomPosition (), false);
			}

			yield return new WaitForSeconds(time);
		}
	}

	private void InVisible() {
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Uniform random point inside the world-space bounding box of the collider object.
	/// </summary>
	public Vector3 RandomPosition() {
		Bounds bounds = collider.collider.bounds;
		float x = Random.Range(bounds.center.x - bounds.extents.x, bounds.center.x + bounds.extents.x);
		float y = Random.Range(bounds.center.y - bounds.extents.y, bounds.center.y + bounds.extents.y);
		float z = Random.Range(bounds.center.z - bounds.extents.z, bounds.center.z + bounds.extents.z);

		return new Vector3(x, y, z);
	}

	public void PlayRun() {
		ani.Play(runName);
	}

	private void PlayDead() {
		ani.Play(deadName);
	}

	/// <summary>
	/// Hurt clips never interrupt a roll; stopping first makes a repeated hurt on the same side
	/// restart from the beginning.
	/// </summary>
	public void PlayHurt(bool isLeft) {
		if (!ani.IsPlaying(rollName)) {
			string curName = isLeft ? leftHurtName : rightHurtName;
			if (ani.IsPlaying(curName)) {
				ani.Stop();
			}
			ani.Play(curName);
		}
	}

	public void PlayRoll() {
		ani.Play(rollName);
	}

	public void PlayRound() {
		ani.Play(roundName);
	}
}
