/*
 * Runs a boss fight where the boss sends waves of thrown small stones or launched small planes,
 * then opens a short window in which it can be hit. FixedUpdate does the work once the camera
 * reports a boss attack. It counts down the protect-item, ready and warning timers, fires volleys
 * through ApplyAttack and ApplyAttackPlane, and hands spawning to CreateStonesLogic and
 * CreatePlaneLogic. OnHurt and PlayDeadAsSuperSkill lower hitPoint toward the death path that
 * FixedUpdate finishes. Reset must run before a fight, because only it sets curBossLevel, which
 * every health percentage divides by.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoneBoss : MonoBehaviour
{
    public string standName;
    public string[] attackName;
    public string hurtName;
    public string deadName;

    public GameObject smallStonePreb;
    public GameObject smallPlanePreb;
    public Transform startLeftTransform;
    public Transform startRightTransform;
    public Vector3 leftRotate;
    public Vector3 rightRotate;
    public GameObject collider;
    public Transform planePos;

    public Animation ani;

    public float delay;
    /// <summary>
    /// Frame numbers in the attack clip where the right and left throws happen, out of its total
    /// frame count; Awake turns them into seconds.
    /// </summary>
    float attackRightKeyFrame = 22;
    float attackLeftKeyFrame = 38;
    float attackTotalFrame = 58;
    public float timeInterval;
    public float warnTime;
    float attackWarnTime = 0f;
    /// <summary>
    /// Range for the number of stone volleys per wave; InitAttackMode draws it with the int
    /// Random.Range, so max itself is never drawn, unlike the plane range, which adds one.
    /// </summary>
    public SideIntValue attackCount;
    /// <summary>
    /// Child index of planePos used by the last plane, or -1 at the start of each wave so any point
    /// may be picked.
    /// </summary>
    int posId = -1;
    public GameObject relive;

    public enemyBloodPlane blood;
    public StoneAttribute[] stoneAttribute;
    public BossLevel[] bossLevel;
    public int rageHpPercentage = 20;
    public float planeInterval = 0.5f;

    public bool isMove;

    [HideInInspector]
    public static int stoneBossLevelIndex;
    BossLevel curBossLevel;
    int hitPoint;
    float curAttackTime;
    float keyLeftAttackTime;
    float keyRightAttackTime;
    float curTime;
    int createStoneIndex;
    bool isCreatePlane;
    List<Vector3> stonesPos;
    int curAttackCount = 0, tempAttackCount;
    float curDelayTime;
    float curWarnTime;
    float curAttackWarnTime;
    bool isAttackTutorial;
    bool isNeedAttackWarn;
    bool useProtectItems;
    float totalItemTime;
    float curItemTime;
    AudioSource deadSound;
    bool isShowFinger;
    bool isDeadDelay;
    float curDeadTime;
    int attackMode = -1;//0:小石头；1：小飞机
    /// <summary>
    /// tempPlaneCount keeps the wave's starting plane count so ApplyAttackPlane plays the attack
    /// clip only for the first plane.
    /// </summary>
    int curPlaneCount = 0, tempPlaneCount;
    float curPlaneTime;
    bool isSlowly = true;
    bool showWarnEffect = false;
    bool isCameraBack = false;
    /// <summary>
    /// Consecutive-wave counters: RandomAttackMode forces a switch once either reaches two, so
    /// outside rage no mode runs more than twice in a row.
    /// </summary>
    int planeTimer = 0;
    int stoneTimer = 0;
    bool isFirstStone = true;
    /// <summary>
    /// Live spawn counts, raised by each CreateSmallStone and CreateSmallPlane call; this class
    /// lowers them only in Reset, and the hittable window waits until both are zero or below.
    /// </summary>
    public int stoneCount;
    public int planeCount;
   
    void Awake()
    {
        // Example: a 2.9 s clip gives the right throw at 2.9 * 22 / 58 = 1.1 s and the left at 2.9
        // * 38 / 58 = 1.9 s. Only the first attack clip's length is used.
        keyLeftAttackTime = ani[attackName[0]].length * attackLeftKeyFrame / attackTotalFrame;
        keyRightAttackTime = ani[attackName[0]].length * attackRightKeyFrame / attackTotalFrame;
        stonesPos = new List<Vector3>();
        deadSound = GameObject.Find("Music/sound_bomb").GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // With no player or a paused game nothing runs; if the player has died mid-attack, the
        // boss returns to standing and any pending stone batch or plane spawn is dropped.
        if (Player.self == null||Player.self.CheckGamePause())
        {   if (Player.self != null && Player.self.m_playerState == PlayerState.dead)
            {
                if (CheckAttackState())
                {
                    PlayStand();
                    curAttackTime = 0;
                    createStoneIndex = 0;
                    isCreatePlane = false;
                }
            }
            return;
        }
        // The boss waits while the opening or any camera animation plays, including the clip that
        // swings the view in and out of the hittable window.
        if (RoadManager.self.ShowBossOpening||smoothfollow.self.startCamera.animation.isPlaying)
        {
            return;
        }
        if (smoothfollow.self.isBossAttack&&isMove)
        {
            // A moving boss advances along its forward axis by the player's current speed each
            // physics step, keeping pace with the player.
            transform.position += transform.forward * Player.self.curSpeed;
        }        
        if (RoadManager.self.ShowBossOpening || smoothfollow.self.startCamera.animation.isPlaying )
        {
            return;
        }
        // Once dead, the health bar is hidden and the death clip is left to finish; after a
        // further 0.5 s the boss object is deactivated.
        if (CheckDead())
        {   Player.self.stopRunInBossLevel = false;        
            ShowBlood(false);
            if (!ani.isPlaying && !isDeadDelay)
            {
                isDeadDelay = true;
                curDeadTime = 0;              
            }
           
            if (isDeadDelay)
            {
                if (curDeadTime < 0.5f)
                {
                    curDeadTime += Time.deltaTime;
                }
                else
                {
                    gameObject.SetActive(false);                   
                }
            }
            return;
        }
        if (smoothfollow.self.isBossAttack&&!Player.self.stopRunInSuperSkill)
        {
			
            // Attacks run only while the player is halted for the boss or the boss itself moves.
            if (Player.self.stopRunInBossLevel||isMove)
            {
                if (!ani.isPlaying)
                {
                    PlayStand();
                }

                // Protect-item phase: while its timer runs nothing else happens; when it ends, the
                // next attack mode and wave size are chosen.
                if (useProtectItems && curItemTime > 0)
                {
                    curItemTime -= Time.deltaTime;
                    if (curItemTime <= 0)
                    {
                        curItemTime = 0f;
                        InitAttackMode();
                    }
                    return;
                }

                // Ready countdown started by CheckColliderActive; it freezes all attack logic
                // until it expires.
                if (curAttackWarnTime > 0)
                {
                    curAttackWarnTime -= Time.deltaTime;
                    return;
                }

                // Set when the hittable window closes; on the next active step it shows the hurt
                // and warning UI and starts the next wave.
                if (showWarnEffect)
                {
                    showWarnEffect = false;
                    LTUIInterface.instance.setRoleHurt(true);
                    LTUIInterface.instance.setWarning(true);
                    InitAttackMode();
                }

                if (isShowFinger)
                {
                    isShowFinger = false;
                    LTUIInterface.instance.setTipsShowIndex(5);
                }
                // Volley timers run first, then warning, spawning, and finally the window check,
                // which therefore sees the volley and plane counts already updated for this step.
                ApplyAttack();
                ApplyAttackPlane();
                WarnAttackLogic();
                CreateStonesLogic();
                CreatePlaneLogic();
                AttackBossLogic();
            }
        }        
    }

    /// <summary>
    /// Picks the next mode, then draws its wave size: stone volleys from attackCount, or planes
    /// from the current StoneAttribute's inclusive range. isCameraBack and posId are cleared for
    /// the new wave.
    /// </summary>
    void InitAttackMode() {
        RandomAttackMode();
        if (attackMode == 0)
        {
            curAttackCount = Random.Range(attackCount.min, attackCount.max);
            tempAttackCount = curAttackCount;
        }else{
            curPlaneCount = Random.Range(GetCurStoneAttribute().planeCount.min, GetCurStoneAttribute().planeCount.max + 1);
            tempPlaneCount = curPlaneCount;
        }
        isCameraBack = false;
        posId = -1;
    }


    void RandomAttackMode()
    {
        // Before choosing, the mode just finished is marked as seen: after the first plane wave,
        // planes stop being created slow; after the first stone wave, stones use the level index.
        if (attackMode == 1)
        {
            isSlowly = false;
        }else if (attackMode == 0)
        {
            isFirstStone = false;
        }

        // Below rageHpPercentage percent of full health the boss only sends planes, and the streak
        // counters are left untouched. Integer math: 19 hp of 100 gives 19, under the default 20.
        if (hitPoint * 100 / curBossLevel.hitPoint < rageHpPercentage)
        {
            attackMode = 1;
        }
        else if (stoneTimer == 2)
        {
            attackMode = 1;
            stoneTimer = 0;
            planeTimer = 1;
        }
        else if (planeTimer == 2)
        {
            attackMode = 0;
            planeTimer = 0;
            stoneTimer = 1;
        }
        else {
            
            // Random.Range(0, 2) yields 0 or 1; the chosen mode's streak grows and the other
            // resets.
            attackMode = Random.Range(0, 2);
            if(attackMode == 0){
                stoneTimer ++;
                planeTimer = 0;
            }else{
                planeTimer ++;
                stoneTimer = 0;
            }    

        }
        
    }

    void OnEnable()
    {
        PlayStand();      
    }

    /// <summary>
    /// Every timeInterval seconds while volleys remain and no warning shows, plays the attack clip,
    /// restarts the throw clock and arms CreateStonesLogic. The last volley flags that the next
    /// hittable window needs a ready countdown.
    /// </summary>
    void ApplyAttack()
    {
        if (curAttackCount > 0&&!LTUIInterface.instance.getWarning())
        {
            curTime += Time.deltaTime;
            if (curTime >= timeInterval)
            {
                curTime = 0f;
                curAttackTime = 0f;
                PlayAttack(attackMode);
                createStoneIndex = 1;
                curAttackCount -= 1;
                if (curAttackCount == 0)
                {
                    isNeedAttackWarn = true;
                }
            }
        }
    }

    /// <summary>
    /// Two-stage throw per volley. State 1 spawns the right-hand batch when the clock reaches the
    /// right key time, state 2 the left-hand batch at the left key time, then state 0 stops. Each
    /// batch size is drawn inclusively from the current StoneAttribute, and stonesPos is emptied so
    /// each batch starts with a fresh list.
    /// </summary>
    void CreateStonesLogic() {
        if (createStoneIndex > 0)
        {
            curAttackTime += Time.deltaTime;
            if (createStoneIndex == 1 && curAttackTime >= keyRightAttackTime)
            {
                createStoneIndex = 2;
                stonesPos.Clear();
                int count = Random.Range(GetCurStoneAttribute().stoneCount.min, GetCurStoneAttribute().stoneCount.max + 1);
                for (int i = 0; i < count; i++)
                {
                    CreateSmallStone(false);
                }
            }
            else if (createStoneIndex == 2 && curAttackTime >= keyLeftAttackTime)
            {
                createStoneIndex = 0;
                stonesPos.Clear();
                int count = Random.Range(GetCurStoneAttribute().stoneCount.min, GetCurStoneAttribute().stoneCount.max + 1);
                for (int i = 0; i < count; i++)
                {
                    CreateSmallStone(true);
                }
            }
        }
    }

    /// <summary>
    /// Releases one plane each time the timer passes planeInterval while planes remain and no
    /// warning shows. When AttackBossLogic has primed the timer, the first plane leaves at once.
    /// </summary>
    void ApplyAttackPlane()
    {
        if (curPlaneCount > 0 && !LTUIInterface.instance.getWarning())
        {
            if (curPlaneTime < planeInterval)
            {
                curPlaneTime += Time.deltaTime;
            }
            else
            {

                if (curPlaneCount == tempPlaneCount)
                {
                    PlayAttack(attackMode);
                }
                curPlaneTime = 0f;
                curPlaneCount--;
                isCreatePlane = true;
                if (curPlaneCount == 0)
                {
                    isNeedAttackWarn = true;
                }
            }
        }
    }

    /// <summary>
    /// Consumes the flag set by ApplyAttackPlane, so at most one plane is created per step.
    /// </summary>
    void CreatePlaneLogic()
    {
        if (isCreatePlane)
        {
            isCreatePlane = false;
            CreateSmallPlane();
        }
    }

    /// <summary>
    /// CheckColliderActive is evaluated only here, and only after the protect item has been used
    /// and run out. Once the window has stayed open for delay seconds outside a tutorial, zeroing
    /// the counts and setting isCameraBack makes it close, and the timers are primed so the next
    /// wave attacks at once.
    /// </summary>
    void AttackBossLogic() {
        if (useProtectItems && curItemTime <= 0 && CheckColliderActive() && !isAttackTutorial)
        {
            curDelayTime += Time.deltaTime;
            if (curDelayTime >= delay)
            {
                curDelayTime = 0;
                curTime = timeInterval;
                curAttackCount = 0;
                curPlaneTime = planeInterval;
                curPlaneCount = 0;
                isCameraBack = true;
            }
        }    
    }

    /// <summary>
    /// Returns the first entry whose percent is at or above the current health percentage, so
    /// entries are expected in ascending order. Example: percents 30, 60, 100 with 45% health pick
    /// the second; above every threshold it falls back to the last.
    /// </summary>
    StoneAttribute GetCurStoneAttribute() {
        for (int i = 0; i < stoneAttribute.Length; i++)
        {
            if (hitPoint * 100 / curBossLevel.hitPoint <= stoneAttribute[i].percent)
            {
                return stoneAttribute[i];
            }

        }
        return stoneAttribute[stoneAttribute.Length-1]; 
    }

    void ShowBlood(bool isShow) {
        if (blood.gameObject.activeSelf != isShow)
        {
            blood.gameObject.SetActive(isShow);
        }
    }

    bool CheckColliderActive()
    {
        // The window is open only when no stones or planes are counted, no attack clip plays, no
        // volleys or planes remain, it is not being closed, and neither the warning nor the ready
        // countdown runs. Work happens only when this differs from the collider's state.
        bool isActive = CheckAllSmallStonesFree()&&!CheckAttackState() &&curPlaneCount == 0 && !isCameraBack && curAttackCount == 0 &&!LTUIInterface.instance.getWarning() && curAttackWarnTime <= 0;
        if (collider.activeSelf != isActive)
        {
            // Opening right after a wave first starts the ready countdown and returns false with
            // the collider still off; FixedUpdate then holds until the countdown ends, and the
            // next call opens the window.
            if (isActive && isNeedAttackWarn)
            {
                isNeedAttackWarn = false;
                curAttackWarnTime = attackWarnTime;
                LTUIInterface.instance.setReadyAttack(true);
                return false;
            }
            else
                if (!isActive)
                {
                    if (LTUIInterface.instance.getTipsShowIndex() != -1)
                    {
                        LTUIInterface.instance.setTipsShowIndex(-1);
                    }
                }
                else
                {
                    // Asks FixedUpdate to show tip 5 on its next active step.
                    isShowFinger = true;
                }

            // Opening plays the camera clip forward, enables the collider and enters the stone
            // boss tutorial; closing plays it backward and queues the warning effect for the next
            // wave.
            PlayAttackBossAnimation(isActive);
            collider.SetActive(isActive);
            if (isActive)
            {
                Player.self.tutorialManager.EnterTutoral(Tutorial.TutorialType.TYPE_BOSS_STONE);
                if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE))
                {
                    isAttackTutorial = true;
                }
            }
            else
            {
                showWarnEffect = true;
            }
        }
        return isActive;
    }

    bool CheckAttackState()
    {
        for (int i = 0; i < attackName.Length; i++)
        {
            if (ani.IsPlaying(attackName[i]))
            {
                return true;
            }
        }
        return false;
    }

    void WarnAttackLogic()
    {
        // While the UI warning is up, counts to warnTime with the health bar shown, then clears
        // the warning. Only the first warning turns on the protect item, for the totalItemTime set
        // in Reset.
        if (LTUIInterface.instance.getWarning())
        {
            if (curWarnTime < warnTime)
            {
                curWarnTime += Time.deltaTime;
                ShowBlood(true);
            }
            else
            {
                curWarnTime = 0f;
                LTUIInterface.instance.setWarning(false);
                if (!useProtectItems)
                {
                    useProtectItems = true;
                    curItemTime = totalItemTime;
                    LTUIInterface.instance.setToolsIndex(UICurrencyType.Tools1_Protect, 0);
                }
            }
        }
    }

    public void PlayAttackBossAnimation(bool reverse) {
        // true plays the camera clip forward from its start; false plays it backward from its end.
        float direction = reverse ? 1 : -1;
        float startTime = reverse ? 0f : smoothfollow.self.startCamera.animation["AttackStoneBoss"].length;
        smoothfollow.self.startCamera.animation["AttackStoneBoss"].time = startTime;
        smoothfollow.self.startCamera.animation["AttackStoneBoss"].speed = direction;
        smoothfollow.self.startCamera.animation.Play("AttackStoneBoss");
    }

    public bool CheckDead() 
    {        
        return hitPoint <= 0;
    }

    bool IsObjectVisible() {
        // Alternates every 0.15 s of warning time: 0.1 s gives 0 and false, 0.2 s gives 1 and
        // true.
        return (int)(curWarnTime / 0.15f) % 2 == 1;
    }

    /// <summary>
    /// Restores level, health, timers and flags for a new fight and leaves the boss inactive.
    /// </summary>
    public void Reset() {
        curTime = timeInterval;
        curBossLevel = GetBossLevel();
        blood.Reset(curBossLevel.hitPoint, curBossLevel.level);
        hitPoint = curBossLevel.hitPoint;
        curWarnTime = 0f;
        curAttackWarnTime = 0f;
        curDelayTime = 0f;
        posId = -1;
        relive.SetActive(true);
        collider.SetActive(false);
        PlayStand();
        createStoneIndex = 0;
        isCreatePlane = false;
        isAttackTutorial = false;
        isNeedAttackWarn = false;
        useProtectItems = false;
        isShowFinger = false;
        isDeadDelay = false;
        showWarnEffect = false;
        isCameraBack = false;
        attackWarnTime = LTUIInterface.instance.getReadyTime();
        // The protect phase lasts 0.01 s, which FixedUpdate uses up in one decrement unless the
        // fixed step is shorter.
        totalItemTime = 0.01f;
        curItemTime = 0;
        curAttackCount = 0;
        curPlaneCount = 0;
        planeTimer = 0;
        stoneTimer = 0;
        attackMode = -1;
        stoneCount = 0;
        planeCount = 0;
        isSlowly = true;
        isFirstStone = true;
        ShowBlood(false);
        if (smoothfollow.self != null)
        {
            smoothfollow.self.isForestBossDead = false;
        }
        gameObject.SetActive(false);       
    }


    BossLevel GetBossLevel()
    {
        // stoneBossLevelIndex is one-based; values past the array clamp to the last level, so
        // index 5 with three levels gives bossLevel[2].
        if (stoneBossLevelIndex <= bossLevel.Length)
        {
            return bossLevel[stoneBossLevelIndex - 1];
        }
        return bossLevel[bossLevel.Length - 1]; 
    }

    public void OnHurt(Vector3 position) {
        // Hits are ignored while any camera animation plays, including the window's opening and
        // closing swings.
        if (smoothfollow.self.startCamera.animation.isPlaying)
        {
            return;
        }
        if (hitPoint > 0)
        {
            if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE))
            {
                Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_BOSS_STONE);
            }else if (LTUIInterface.instance.getTipsShowIndex() != -1)
            {
                LTUIInterface.instance.setTipsShowIndex(-1);
            }
            isAttackTutorial = false;
            // Damage is 2 while the double attack item is in use, otherwise 1, applied to both
            // hitPoint and the health bar.
            int attackItemCount = ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_DOUBLEATTACK) ? 2 : 1;
            hitPoint -= attackItemCount;
            blood.curValue -= attackItemCount;

            GameObject effect = ObjectPool.self.getObject("blood_guai");
            effect.transform.position = position;
            effect.transform.localRotation = Quaternion.Euler(new Vector3(315f, 0f, 0f));
            effect.SetActive(true);
            // Death spawns a drop, plays the death clip and sound, lets a moving boss trigger road
            // creation, clears the camera's boss flags so FixedUpdate stops attacking, swings the
            // camera back and counts the kill.
            if (hitPoint <= 0)
            {
                blood.curValue = 0f;
                PlayDead();
                if (LTUIInterface.instance.IsSoundOn)
                {
                    deadSound.Play();
                }
                if (isMove)
                {
                    GameConfig.ShowBossAndCreateRoad(true);
                }

                smoothfollow.self.isForestBoss = false;
                smoothfollow.self.isBossAttack = false;
                smoothfollow.self.isPauseCamera = false;
                smoothfollow.self.isForestBossDead = true;
                PlayAttackBossAnimation(false);
                Player.self.attribute.KillBossCount++;
            }
            else
            {
                Player.self.modelControl.HitSound();
                PlayHurt();
            }
        }
    }

    public void PlayDeadAsSuperSkill()
    {
        // Instant kill with the death effects of OnHurt but no hit effect or camera swing; it also
        // clears any tip and the warning. Does nothing if already dead.
        if (!CheckDead())
        {
            if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_BOSS_STONE))
            {
                Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_BOSS_STONE);
            }
            hitPoint = 0;
            blood.curValue = 0f;
            PlayDead();
            if (isMove)
            {
                GameConfig.ShowBossAndCreateRoad(true);
            }
            if (LTUIInterface.instance.IsSoundOn)
            {
                deadSound.Play();
            }
            smoothfollow.self.isForestBoss = false;
            smoothfollow.self.isBossAttack = false;
            smoothfollow.self.isPauseCamera = false;
            smoothfollow.self.isForestBossDead = true;
            if (LTUIInterface.instance.getTipsShowIndex() != -1)
            {
                LTUIInterface.instance.setTipsShowIndex(-1);
            }
            Player.self.attribute.KillBossCount++;
            LTUIInterface.instance.setWarning(false);
        }
    }

    void CreateSmallStone(bool isLeft)
    {
        GameObject smallStone = ObjectPool.self.getObject("SmallStone");
        
        smallStone.transform.parent = GameControl.items.transform;
        // The pooled stone starts at the left or right hand, with its model turned by that side's
        // rotation.
        smallStone.transform.position = isLeft ? startLeftTransform.position : startRightTransform.position;
        smallStone.transform.rotation = isLeft ? startLeftTransform.rotation : startRightTransform.rotation;
        smallStone.SetActive(true);
        ForestBossStone stone = smallStone.GetComponent<ForestBossStone>();
        if (stone.effect != null)
        {
            stone.effect.SetActive(true);
        }
        stone.isDead = false;
        stone.stoneBoss = this;
        stone.ani.transform.localRotation = isLeft ? Quaternion.Euler(leftRotate) : Quaternion.Euler(rightRotate);
        // The stone index is 0 during the first stone wave and the level number afterwards.
        int stoneIndex = isFirstStone ? 0 : stoneBossLevelIndex;
        stone.SetStartPosition(smallStone.transform.position, stonesPos, stoneIndex);
        stone.PlayStand();
        stoneCount++;
    }

    void CreateSmallPlane()
    {
        GameObject smallPlane = ObjectPool.self.getObject("SmallPlane");
        smallPlane.transform.parent = GameControl.items.transform;
        // Takes the first index from GameConfig.GetRandomArray that differs from the previous
        // plane's, so consecutive planes use different points whenever that array holds another
        // index.
        int[] randomId = GameConfig.GetRandomArray(planePos.childCount);
        for (int j = 0; j < randomId.Length; j++)
        {
            if (posId != randomId[j])
            {
                posId = randomId[j];
                break;
            }
        }
        Transform child = planePos.GetChild(posId);
        smallPlane.transform.position = child.position;
        smallPlane.transform.rotation = child.rotation;
        smallPlane.SetActive(true);
        SmallPlane plane = smallPlane.GetComponent<SmallPlane>();
        plane.stoneBoss = this;
        plane.SetStartPosition(smallPlane.transform.position, isSlowly);
        planeCount++;
	}

    bool CheckAllSmallStonesFree()
    {
        bool isActive = stoneCount <= 0&& !(planeCount > 0);       
        return isActive;    
    }

    void PlayStand()
    {
        ani.Play(standName);
    }

    void PlayAttack(int id)
    {
        // Stopping first makes the clip restart from its beginning even if it is already playing.
        ani.Stop();
        ani.Play(attackName[id]);
    }

    void PlayHurt()
    {
        ani.Stop();
        ani.Play(hurtName);
    }

    void PlayDead()
    {
		// Range(0, 100) gives 0 to 99: under 60 (60%) the first drop, 60 to 89 (30%) the second,
		// 90 to 99 (10%) the third. The drop is stored on the player and placed at the boss.
		int manyNum = Random.Range(0, 100);
	        if(manyNum < 60){
	            Player.self.bossStone = ObjectPool.self.getObject("greendfushi");
	        }
	        else if(manyNum< 90)
	        {
	             Player.self.bossStone  = ObjectPool.self.getObject("bluefushi");
	        }else{
	             Player.self.bossStone = ObjectPool.self.getObject("yellowdfushi");
	        }
			Player.self.bossStone.SetActive(true);
			Player.self.bossStone.transform.position = transform.position;
			Player.self.bossStone.transform.rotation = transform.rotation;
        ani.Play(deadName);
    }
}

[System.Serializable]
public class StoneAttribute
{
    /// <summary>
    /// Upper health-percentage threshold for this entry, compared by GetCurStoneAttribute.
    /// </summary>
    public int percent;
    public SideIntValue stoneCount;
    public SideIntValue planeCount;
}

[System.Serializable]
public class BossLevel {
    public int level;
    /// <summary>
    /// Full health for this level and the divisor for every health percentage.
    /// </summary>
    public int hitPoint;
}
