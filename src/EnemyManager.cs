/*
 * Runs one enemy spawn point: it waits until the player comes within a visible distance, takes a
 * random enemy model from the object pool, then moves it each physics step through running,
 * freezing, scripted action, knock-up and death. Hit handlers lower the model's blood value and
 * hand kills to PlayDead, which updates kill counts and the combo on Player.self and picks a death
 * animation and an anchor for the death effect. FixedUpdate then waits for that animation and
 * either shows the dead-effect prefab through EnablePrefab or hides the spawn point once no
 * renderer is visible. Reset and SetNewEnemyLevel clear the per-life flags so the spawn point can
 * be reused, and Recycle returns the model to the pool. EnemyDeadListener is handed to the
 * jump-death particle, and its callback restores the camera and clears the player's fly-enemy
 * flag.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public enum EnemyType
    {
        TYPE_STAND,
        TYPE_RUN
    }
    /// <summary>
    /// EnemyReset uses each value's integer as the index of the one action collider it enables, so
    /// the order here must match enemy.actionActiveCollider.
    /// </summary>
    public enum EnemyActionMode
    {
        ActionMode_Near,
        ActionMode_Center,
        ActionMode_Far
    }

    private Transform trans;
    private GameObject curEnemy;
    private string animationName;
    private bool isDead = false;
    [HideInInspector]
    public Enemy enemy;   
    [HideInInspector]
    public static int enemyLevel;
    public static int preEnemyLevel;
    [HideInInspector]
    public bool isCanJumpAttack = false;       
    [HideInInspector]
    public Vector3 startPosition;
    /// <summary>
    /// Filled only by PlayParticle; StopParticle reads it, so PlayParticle must run first.
    /// </summary>
    private ParticleSystem[] particles;
    /// <summary>
    /// Knock-up state: StartFlyHurt resets these, AdjustJumpEnemyDistance moves the model with them
    /// and CheckFlyDown reads the stay timer.
    /// </summary>
    private bool isFlyHurt = false;
    private bool isFlyStay = false;
    private float flyStayTime = 0.0f;
    private float jumpTime = 0.0f;
    private float preHeight = 0.0f;
    private float curDistance = 0.0f;
    private float startDistance = 0.0f;
    private float playerDistance = 0.0f;
    private float curEnemyHeight = 0.0f;
    private bool isPressed = false;
    [HideInInspector]
    public bool isPlayHitSound = false;
    private bool isJumpDead = false;
    private int hurtCount = 0;
    private bool isCrossPlayer = false;
    private float curAttackTime = 0.0f;
    private Vector3 lookPosition;
    private bool resetLookPosition = false;
    private bool isEnemyHurt = false;
    private bool isVisible = false;
    private bool isJumpTutorial = false;
    private bool isTutorialEnemy = false;
    /// <summary>
    /// Static, so it is shared by every spawn point and Reset does not clear it; only the first
    /// enemy that starts a knock-up becomes the tutorial one.
    /// </summary>
    public static bool isFirstJumpEnemyTutorial = false;
    private bool isFirstJumpEnemy = false;
    private bool isTutorialAgain = false;
    private float curHurtTime = 0.0f;
    /// <summary>
    /// Freeze timer: SetForzenEffect arms it and FixedUpdate counts curForzenTime up to
    /// totalForzenTime.
    /// </summary>
    private bool isForzenEffect = false;
    private float curForzenTime = 0.0f;
    private float totalForzenTime = 0.0f;

    /// <summary>
    /// Running and off-screen recycling in FixedUpdate happen only after SetEnemyIsActive sets
    /// this.
    /// </summary>
    private bool isActive = false;
    public EnemyType enemyType;
    /// <summary>
    /// Pool tags; CreateNewEnemy picks one at random for each spawn.
    /// </summary>
    public string[] enemysTag;
    private int enemyIndex;
    private int hitPoint;
    private int experience;
    public int roadIndex;
    public bool isActionMode;
    [HideInInspector]
    public bool curActionMode;
    public EnemyActionMode[] actionMode;
    public int power;

    /// <summary>
    /// Anchor for the ground death effect, chosen in PlayDead; when it is null, EnablePrefab uses
    /// the model's position.
    /// </summary>
    private Transform curDeadTrans;
    private bool playSound = true;
    [HideInInspector]
    public bool isPlayAction = false;

    private EnemyFlyNormal enemyFlyNormal;
    [HideInInspector]
    public bool isFlyNormal = false;
    [HideInInspector]
    public bool isFlyNormalNotAttack = false;
    [HideInInspector]
    public bool isFlyNormalNotFly = false;
    private int curEnemyLevel;

    private float curDeadTime;

    private void Awake()
    {
        // EnemyFlyNormal is built here, so Reset, which calls enemyFlyNormal.Reset, relies on
        // Awake having run.
        trans = transform;
        startPosition = transform.localPosition;

        enemyFlyNormal = new EnemyFlyNormal( this );
    }

    /// <summary>
    /// Checks states in a fixed order and returns at the first that applies: paused, dead, not yet
    /// spawned, frozen, scripted action, player halted, then knock-up and running.
    /// </summary>
    private void FixedUpdate()
    {
        if (Player.self == null || Player.self.CheckGameUIPause())
        {
            return;
        }

        if (Player.self.CheckGamePauseWithoutPlayerDead() || isJumpTutorial)
        {
            return;
        }

        // Dead: after 0.4 seconds of accumulated frame time the blood bar is hidden; once the
        // death animation stops (or at once for a bomb), the dead-effect prefab is shown, or the
        // spawn point is hidden when nothing is on screen.
        if (isDead)
        {
            if (curDeadTime < 0.4f)
            {
                curDeadTime += Time.deltaTime;
            }
            else
            {
                if (enemy.blood != null && enemy.blood.gameObject.activeSelf)
                {
                    enemy.blood.gameObject.SetActive(false);
                }
            }
            if (!enemy.animation.isPlaying || curEnemy.CompareTag("bomb"))
            {
                if (enemy.deadEffect != null)
                {
                    // An active relive object works as a run-once guard: it is switched off before
                    // EnablePrefab, so later steps skip this branch.
                    if (enemy.relive.activeSelf)
                    {
                        enemy.relive.SetActive(false);
                        EnablePrefab();
                    }
                }
                else
                {
                    if (!CheckRenderersVisible())
                    {
                        gameObject.SetActive(false);
                    } 
                }
                
            }
            return;
        }

        // Spawns only once the player is within enemyVisibleDistance, and returns even after
        // spawning, so movement starts on the next step.
        if (!isVisible)
        {
            if (Vector3.Distance(trans.position, Player.self.transform.position) < Player.self.enemyVisibleDistance)
            {
                if (curEnemy == null)
                {
                    isVisible = true;
                    CreateNewEnemy();
                    EnemyIsVisible();
                }
            }
            return;
        }

        if (isForzenEffect)
        {
            // When the timer runs out, the flag is cleared but this step still returns; the next
            // step reaches ResumeAnimation further down.
            if (curForzenTime < totalForzenTime)
            {
                curForzenTime += Time.deltaTime;
            }
            else
            {
                isForzenEffect = false;
            }
            if (enemy.forzen != null)
            {
                // The forzen object changes only when its state differs from the flag, so the
                // animation is paused once when the freeze starts, not on every step.
                if (enemy.forzen.activeSelf != isForzenEffect)
                {
                    if (isForzenEffect)
                    {
                        enemy.PauseAnimation();
                    }

                    enemy.forzen.SetActive(isForzenEffect);
                }
            }
            return;
        }


        if (isPlayAction)
        {
            // Casting to float keeps the ratio from becoming integer division. For example, key
            // frame 12 of 30 gives 0.4, so normalAttack is enabled once the action clip passes 40%
            // and the wait ends.
            if (enemy.animation.IsPlaying(enemy.actionName) && enemy.animation[enemy.actionName].normalizedTime >=  (float)enemy.actionKeyFrame / (float)enemy.totalActionFrame)
            {
                isPlayAction = false;
                enemy.normalAttack.SetActive(true);
            }
            return ;
        }

        if (Player.self.stopRunInSuperSkill || Player.self.m_playerState == PlayerState.dead)
        {
            return;
        }

        //暂停特效
        if (isFlyHurt)
        {
            // Until OnFlyHurt clears isEnemyHurt, the launched enemy's animation is held stopped.
            if (enemy.animation.isPlaying && isEnemyHurt)
            {
                enemy.animation.Stop();
            }
        }
        else
        {
            // Another enemy's knock-up, or this enemy's own freeze, pauses this model.
            if ( Player.self.hasFlyEnemy || isForzenEffect )
            {
                enemy.PauseAnimation();
                return;
            }
            enemy.ResumeAnimation();

            // 因为播放动画可能被技能的冻结中断，所以检测一下停止后继续跑步动画的延迟播放
            if ( !enemy.animation.isPlaying && ! isFlyNormal )
            {
                PlayAnimation( enemy.runName );
            }
        }

        // 小怪参与击飞走这个逻辑
        if (enemyFlyNormal.Logic())
            return;
            
        if (isActive)
        {
            // Moves only while the last clip played was the run clip, at runSpeed units per second
            // along the model's forward, and recycles the model once no renderer is visible.
            if (animationName != null && animationName.Equals(enemy.runName))
            {
                enemy.transform.Translate(Vector3.forward * Time.deltaTime * enemy.runSpeed);
                if (!CheckRenderersVisible())
                {
                    Recycle();
                }
            }
        }
    }

    /// <summary>
    /// Moves the launched model backward by the player's speed and by its share of the gap between
    /// startDistance and enemyFlyDistance, spread over the jump time.
    /// </summary>
    private void AdjustJumpEnemyDistance()
    {
        // 加上Player移动的距离
        enemy.transform.position += -enemy.transform.forward * Player.self.curSpeed;

        // 剩余距离比例关系
        float totalTime = Mathf.Abs(Player.self.jumpAttackSpeed / Player.self.jumpGravity);
        // Example: enemyFlyDistance 10 and startDistance 4 give allDis 6; a totalTime of 0.5 gives
        // 12 units per second, so a 0.02 step moves 0.24, and the last step moves only what
        // remains.
        float allDis = Player.self.enemyFlyDistance - startDistance;
        // 玩家击飞敌人的方向
        if (allDis > 0)
        {
            if (curDistance < allDis)
            {
                float dis = Time.deltaTime * allDis / totalTime;

                // 剩下的全补上
                if ((allDis - curDistance) < dis)
                {
                    enemy.transform.position += -enemy.transform.forward * (allDis - curDistance);
                }
                else
                {
                    enemy.transform.position += -enemy.transform.forward * dis;
                }

                curDistance += dis;
            }
        }
        else if (allDis < 0)
        {
            // When allDis is negative, dis is negative too, so the model moves forward and the
            // clamp test is reversed.
            if (curDistance > allDis)
            {
                float dis = Time.deltaTime * allDis / totalTime;

                if (allDis - curDistance > dis)
                {
                    enemy.transform.position += -enemy.transform.forward * (allDis - curDistance);
                }
                else
                {
                    enemy.transform.position += -enemy.transform.forward * dis;
                }

                curDistance += dis;
            }
        }
    }

    // 飞行时相机随摄路线切换到飞行的怪物头部
    private void StartCameraMove()
    {
        if (enemy.headTrans != null)
        {
            smoothfollow.self.SetCameraPosition(enemy.headTrans);
        }
        // The enemy's time scale is copied to Player.self.curTimeScale so the player side knows
        // about the slow motion.
        Time.timeScale = enemy.timeScale;
        Player.self.curTimeScale = Time.timeScale;
    }

    // 相机切回路线连接点1
    public void EndCameraMove()
    {
        smoothfollow.self.SetCameraPosition(Player.self.lookMapTransform);
    }

    /// <summary>
    /// Clears the per-life flags so the spawn point can be reused; the knock-up counters are reset
    /// in StartFlyHurt instead, and the model and the static tutorial flag are left alone.
    /// </summary>
    public void Reset()
    {
        isDead = false;
        isFlyHurt = false;
        IsPressed = false;
        playSound = true;
        isPlayHitSound = false;
        isJumpDead = false;
        isCrossPlayer = false;
        isEnemyHurt = false;
        isVisible = false;
        isCanJumpAttack = false;
        isJumpTutorial = false;
        isTutorialEnemy = false;
        isFirstJumpEnemy = false;
        isForzenEffect = false;
        isActive = false;
        isPlayAction = false;
        isFlyNormalNotAttack = false;
        isFlyNormalNotFly = false;
        isFlyNormal = false;
        hurtCount = 0;
        curAttackTime = 0.0f;
        curHurtTime = 0.0f;

        enemyFlyNormal.Reset();
    }

    private void EnemyReset()
    {
        // Must run first so the blood bar is back at the level's full value before the model is
        // shown.
        ChanageEnemyLevel();
        curActionMode = curEnemy.CompareTag("shigui") ? isActionMode : false;
        // A bomb always shows its relive model; other models show it only outside action mode.
        enemy.relive.SetActive(curEnemy.CompareTag("bomb") ? true : !curActionMode);
        if (enemy.enemyAppear != null)
        {
            enemy.enemyAppear.model.SetActive(false);
        }

        if (curActionMode)
        {
            // Example: actionMode {Near, Far} gives index 0 or 1, so mode is 0 or 2, and only the
            // collider at that mode index is enabled.
            int actionModeIndex = Random.Range( 0 , actionMode.Length  );
            int mode = (int)actionMode[actionModeIndex];
            enemy.normalActiveCollider.SetActive(false);
            for (int i = 0; i < enemy.actionActiveCollider.Length; ++i)
            {
                enemy.actionActiveCollider[i].SetActive(i == mode);
            }
            if (enemy.blood != null && enemy.blood.gameObject.activeSelf)
            {
                enemy.blood.gameObject.SetActive(false);
            }
        }
        else
        {
            enemy.normalActiveCollider.SetActive(true);
            for (int i = 0; i < enemy.actionActiveCollider.Length; ++i)
            {
                enemy.actionActiveCollider[i].SetActive(false);
            }
            PlayAnimation(enemy.runName);
            if (enemy.blood != null && !enemy.blood.gameObject.activeSelf)
            {
                enemy.blood.gameObject.SetActive(true);
            }
        }

        if (enemy.deadEffect != null)
        {
            enemy.deadEffect.SetActive(false);
        }
        if (enemy.jumpAttack != null && enemy.jumpAttack.activeSelf)
        {
            enemy.jumpAttack.SetActive(false);
        }
        enemy.normalAttack.SetActive(false);
        if (enemy.warnEffect != null && !enemy.warnEffect.activeSelf)
        {
            enemy.warnEffect.SetActive(true);
        }
        if (enemy.forzen != null)
        {
            enemy.forzen.SetActive(false);
        }

        // Hides every death-effect child, so a pooled model does not show its previous death.
        EnemyDeadMode deadMode = enemy.deadEffect != null ? enemy.deadEffect.GetComponent<EnemyDeadMode>() : null;
        if (deadMode != null && deadMode.groundAniDead != null && deadMode.groundAniDead.activeSelf)
        {
            deadMode.groundAniDead.SetActive(false);
        }
        if (deadMode != null && deadMode.groundDead != null && deadMode.groundDead.activeSelf)
        {
            deadMode.groundDead.SetActive(false);
        }
        if (deadMode != null && deadMode.jumpDead != null && deadMode.jumpDead.activeSelf)
        {
            deadMode.jumpDead.SetActive(false);
        }
        if (enemy.enemyAppear != null)
        {
            enemy.enemyAppear.Reset();
        }
    }

    public void SetForzenEffect(float time)
    {
        // Ignored while an action clip is still running in action mode; otherwise each call
        // restarts the timer with the new length.
        if (curActionMode && isPlayAction) return;
        isForzenEffect = true;
        curForzenTime = 0.0f;
        totalForzenTime = time;
    }

    public bool IsForzenEffect()
    {
        return isForzenEffect;
    }

    public void SetEnemyIsActive()
    {
        isActive = true;
    }

    public bool StartFlyHurt()
    {
        // The local shadows the field: it holds a new roll, while the field says whether a
        // knock-up is already under way. Example: jumpPercentage 30 passes for 30 of the 100
        // values from 0 to 99.
        bool isFlyHurt = enemy.jumpAttack != null && isForzenEffect == false && isCanJumpAttack &&
                         Random.Range(0, 100) < enemy.jumpPercentage;

        if (!this.isFlyHurt && isFlyHurt)
        {
            enemy.normalAttack.SetActive(false);
            StartCameraMove();
            this.isFlyHurt = true;
            isFlyStay = false;
            flyStayTime = 0.0f;
            jumpTime = 0.0f;
            preHeight = 0.0f;
            curDistance = 0.0f;
            playerDistance = 0.0f;
            isEnemyHurt = true;
            Player.self.hasFlyEnemyStart = true;
            // The distance between the enemy's backward vector scaled by its z position and the
            // player's forward vector scaled by its z position; AdjustJumpEnemyDistance subtracts
            // it from enemyFlyDistance.
            startDistance = Vector3.Distance(-transform.forward * transform.position.z,Player.self.transform.forward * Player.self.transform.position.z);
            enemy.blood.gameObject.SetActive(false);

            if (!isFirstJumpEnemyTutorial)
            {
                isFirstJumpEnemyTutorial = true;
                isFirstJumpEnemy = true;
            }
            Player.self.attribute.FlyEnemyCount = Player.self.attribute.FlyEnemyCount + 1;
        }

        // Also returns true when a knock-up was already under way, without rolling again.
        return this.isFlyHurt;
    }
    /// <summary>
    /// Clearing isEnemyHurt ends the stopped hold in FixedUpdate, so the fly-hurt clip can play.
    /// </summary>
    public void OnFlyHurt()
    {
        hurtCount++;
        isJumpTutorial = false;
        Player.self.modelControl.HitSound();
        if (!enemy.flyHurtName.Equals(string.Empty))
        {
            enemy.animation.Stop();
            PlayAnimation(enemy.flyHurtName);
        }
        curAttackTime = 0.0f;
        isEnemyHurt = false;

        if (isFirstJumpEnemy)
        {
            curHurtTime = 0;
            isTutorialAgain = true;
            LTUIInterface.instance.setTipsShowIndex(-1);
        }
    }

    public void OnSkillHurt(int lostBlood, float x, float y)
    {
        // Without a blood bar the enemy is only marked dead, without coins, kill counts or a death
        // clip.
        if (enemy.blood == null)
        {
            isDead = true;
            return;
        }
        if (enemy.blood.curValue > 0)
        {
            if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK))
            {
                Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_ATTACK);
            }
            enemy.blood.curValue -= lostBlood;
            GameConfig.ShowLostLifeUI(new Vector3(x, y, 0), lostBlood);
            StopAnimation();
            // Skill hits pick the hurt side at random; OnHurt takes it from the caller.
            PlayAnimation(Random.Range(0, 2) == 0 ? enemy.leftHurtName : enemy.rightHurtName);
            if (enemy.blood.curValue <= 0)
            {
                enemy.blood.curValue = 0;
                CreateCoin(enemy.transform.position);
                PlayDead(true);
            }
        }
    }

    /// <summary>
    /// Returns false when the hit kills or launches the enemy, and true otherwise, including when
    /// blood is already zero.
    /// </summary>
    public bool OnHurt(bool isLeft, float x, float y, Vector3 hitPoint)
    {
        if (enemy.blood.curValue > 0)
        {
            if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK))
            {
                Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_ATTACK);
            }
            Player.self.attack();
            Player.self.modelControl.HitSound();
            // Example: role attack 50 plus a roll of 7 gives 57, or 114 with double attack;
            // against 100 blood, the blood becomes -14 and is clamped to 0 below.
            int attack = LTUIInterface.instance.GetRoleCurrentAttack(-1) + Random.Range(0, 10);

            if (ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_DOUBLEATTACK))
            {
                attack *= 2;
            }
            enemy.blood.curValue -= attack;
            GameConfig.ShowLostLifeUI(new Vector3(x, y, 0), attack);
            if (enemy.blood.curValue <= 0)
            {
                enemy.blood.curValue = 0;
                // 判断一下是否本回合就禁止击飞，如果禁止击飞那就直接死亡
                if (!isFlyNormalNotFly && !IsForzenEffect())
                {
                    isFlyNormal = Random.Range(0, 100) < enemy.flyUpPercentage;

                    if (isFlyNormal)
                    {
                        ShowComboAttackUI();

                        enemyFlyNormal.OnStart();

                        CreateCoin(hitPoint);
                        return false;
                    }
                }
            }

            StopAnimation();
            PlayAnimation(isLeft ? enemy.leftHurtName : enemy.rightHurtName);
            // The clamp above sets blood to exactly 0 on any lethal hit, so equality is enough
            // here.
            if (enemy.blood.curValue == 0)
            {
                CreateCoin(hitPoint);
                // The only PlayDead call here that passes haveExp, so only this kill path gives
                // experience.
                PlayDead(true, true);
                return false;
            }

            GameConfig.CreateBloodEffect(hitPoint);
        }
        return true;
    }

    public void OnFlyHurtNormal( Vector3 hitPoint )
    {
    }

    public void PlayDeadAsSuperSkill()
    {
        if (enemy.blood.curValue > 0)
        {
            if (Player.self.tutorialManager.IsTutorial(Tutorial.TutorialType.TYPE_PLAYER_ATTACK))
            {
                Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_ATTACK);
            }
            enemy.blood.curValue = 0;
            CreateCoin(enemy.transform.position);
            Player.self.modelControl.HitSound();
            PlayDead(true);
        }
    }

    private void CreateCoin(Vector3 position)
    {
        // Random.Range with int bounds leaves out the upper one, so 1 to 3 coins are scattered
        // inside the bounds of the attack collider, with height limited to its lower half.
        Bounds bounds = enemy.normalAttack.transform.FindChild("collider").collider.bounds;
        int coinCount = Random.Range(1, 4);
        for (int i = 0; i < coinCount; i++)
        {
            float randX =
                Random.Range(bounds.center.x - bounds.extents.x,
                    bounds.center.x + bounds.extents.x);
            float randY = Random.Range(bounds.center.y - bounds.extents.y,
                bounds.center.y);
            float randZ =
                Random.Range(bounds.center.z - bounds.extents.z,
                    bounds.center.z + bounds.extents.z);

            GameConfig.CreateOneCoin(new Vector3(randX, randY, randZ));
        }
    }

    public bool IsFlyHurt
    {
        get { return isFlyHurt; }
    }

    public bool IsPressed
    {
        get { return isPressed; }
        set { isPressed = value; }
    }

    public bool CheckFlyDown()
    {
        // The tutorial enemy stays in the air for addStayTime longer before it may fall.
        float addStayTime = isTutorialEnemy ? enemy.addStayTime : 0.0f;
        return !isFlyStay && flyStayTime >= enemy.stayTime + addStayTime;
    }

    /// <summary>
    /// The level is applied to blood only later, when EnemyReset calls ChanageEnemyLevel.
    /// </summary>
    public void SetNewEnemyLevel(int level)
    {
        curEnemyLevel = level;
        Reset();
    }

    private void CreateNewEnemy()
    {
        if (curEnemy != null)
        {
            ObjectPool.self.addObject(curEnemy);
        }

        // Each spawn may pick a different model, placed under GameControl.enemys with the spawn
        // point's world pose and scale.
        enemyIndex = Random.Range(0, enemysTag.Length);
        curEnemy = ObjectPool.self.getObject(enemysTag[enemyIndex]);
        curEnemy.transform.parent = GameControl.enemys.transform;
        curEnemy.transform.position = transform.position;
        curEnemy.transform.rotation = transform.rotation;
        curEnemy.transform.localScale = transform.localScale;
    }

    // 根据怪物级别来设置其血量
    public void ChanageEnemyLevel()
    {
        if (!isDead)
        {
            // Experience per kill is fixed at 7; blood is reset only when the model is active,
            // which EnemyIsVisible makes sure of before EnemyReset.
            power = GameConfig.GetAttackPower(curEnemyLevel);
            hitPoint = GameConfig.GetMaxHitpoint(curEnemyLevel);
            experience = 7;
            if (enemy.blood != null && curEnemy.activeSelf)
            {
                enemy.blood.Reset(hitPoint, curEnemyLevel);
            }
        }
    }

    // 每个怪物的出场特效
    private void EnemyIsVisible()
    {
        // Order matters: the model must be active and linked before EnemyReset uses enemy.
        curEnemy.SetActive(true);
        enemy = curEnemy.GetComponent<Enemy>();
        enemy.manager = this;
        EnemyReset();
    }

    public void ResetOnPlayerRevive()
    {
        // Puts a living model back at the spawn point's pose.
        if (curEnemy != null && !isDead)
        {
            curEnemy.transform.position = transform.position;
            curEnemy.transform.rotation = transform.rotation;
        }
    }

    public void Recycle()
    {
        // Hides the spawn point as well and breaks the link in both directions; flags stay as they
        // are until Reset.
        if (curEnemy != null)
        {
            ObjectPool.self.addObject(curEnemy);
            gameObject.SetActive(false);
            curEnemy = null;
            if (enemy != null && enemy.manager != null)
            {
                enemy.manager = null;
            }
        }
    }

    public void PlayAnimation(string animationName)
    {
        // Empty names are skipped and frozen enemies cannot start clips; the stored name is what
        // FixedUpdate uses to decide whether to run.
        if (!animationName.Equals(string.Empty) && !isForzenEffect)
        {
            this.animationName = animationName;
            enemy.animation.Play(animationName);

            // Models tagged yelang are raised 3 units on y while the run clip plays and set back
            // to zero for any other clip.
            if ( curEnemy.CompareTag("yelang") )
            {
                if (animationName.Equals(enemy.runName))
                {
                    enemy.model.transform.localPosition = new Vector3(0, 3, 0);
                }
                else
                {
                    enemy.model.transform.localPosition = Vector3.zero;
                }
            }
        }
    }

    public float GetAnimationTime(string animationName)
    {
        // Clip length in seconds at normal speed.
        return enemy.animation[animationName].length;
    }

    public void StopAnimation()
    {
        if (enemy.animation.isPlaying)
        {
            enemy.animation.Stop();
        }
    }

    public bool CheckDead()
    {
        return isDead;
    }

    // 小怪死亡时的特效，通用的ground模式，需要地面一个，身体一个（Bone-->Head）
    public void PlayDead(bool isNormalDead, bool haveExp = false)
    {
        if (!isDead)
        {
            enemy.ResumeAnimation();

            // 杀敌数量
            Player.self.attribute.KillEnemysCount = Player.self.attribute.KillEnemysCount + 1;
            // The first kill of the run plays an extra sound.
            if (Player.self.attribute.KillEnemysCount == 1)
            {
                Player.self.modelControl.FirstBloodSound();
            }
            isDead = true;
            curDeadTime = 0.0f;
            isPressed = false;
            if (enemy.blood != null && enemy.blood.curValue > 0)
            {
                enemy.blood.curValue = 0;
            }
            enemy.normalAttack.SetActive(false);
            isForzenEffect = false;
            if (enemy.forzen != null)
            {
                enemy.forzen.SetActive(false);
            }
            curDeadTrans = null;
            if (isNormalDead)
            {
                if (isFlyNormal)
                {
                    // A launched enemy is marked alive again so EnemyFlyNormal can go on with it,
                    // though its kill has already been counted.
                    isDead = false;
                }
                else
                {
                    if (enemy.deadTrans != null && enemy.deadTrans.Length > 0)
                    {
                        float distance = Vector3.Distance(Player.self.transform.position, curEnemy.transform.position);
                        // Beyond deadDistance a death clip and the matching anchor 0 or 1 are
                        // picked at random; closer kills always use die1 and anchor 0.
                        if (distance > enemy.deadDistance)
                        {
                            bool isLeft = Random.Range(0, 2) == 0;
                            PlayAnimation(isLeft ? enemy.die1Name : enemy.die2Name);
                            curDeadTrans = isLeft ? enemy.deadTrans[0] : enemy.deadTrans[1];
                        }
                        else
                        {
                            PlayAnimation(enemy.die1Name);
                            curDeadTrans = enemy.deadTrans[0];
                        }
                    }
                }
            }
            else
            {
                if (!enemy.flyDeadName.Equals(string.Empty))
                {
                    PlayAnimation(enemy.flyDeadName);
                    // Non-normal deaths use the third anchor, so deadTrans needs at least three
                    // entries for them.
                    curDeadTrans = enemy.deadTrans[2];
                }
            }
            // Bomb deaths skip the combo, experience and per-type counts.
            if (!curEnemy.CompareTag("bomb"))
            {
                if (!isFlyNormal)
                {
                    ShowComboAttackUI();
                }

                if (haveExp && !Player.self.skillManager.playSkill)
                {
                    LTUIInterface.instance.SetSkillAddTime(true);
                    LTUIInterface.instance.setEnemyDiedAddValue(experience);
                }

                if (curEnemy.CompareTag("shigui"))
                {
                    Player.self.attribute.ShiguiCount = Player.self.attribute.ShiguiCount + 1;
                }
                else if (curEnemy.CompareTag("shuguai"))
                {
                    Player.self.attribute.ShuguaiCount = Player.self.attribute.ShuguaiCount + 1;
                }
                else if (curEnemy.CompareTag("yelang"))
                {
                    Player.self.attribute.WolfCount = Player.self.attribute.WolfCount + 1;
                }
            }
        }
    }

    public bool CheckEnmeyHurtOnTouch()
    {
        // While any enemy is in the air, only the launched enemy reacts to touch.
        if (Player.self.hasFlyEnemy)
        {
            return isFlyHurt == true;
        }
        return true;
    }

    private bool CheckRenderersVisible()
    {
        // Returns true as soon as any non-null renderer is visible to a camera; an empty array
        // gives false.
        for (int i = 0; i < enemy.renderers.Length; ++i)
        {
            if (enemy.renderers[i] != null && enemy.renderers[i].isVisible)
            {
                return true;
            }
        }
        return false;
    }

    #region 播放粒子效果
    public void PlayParticle()
    {
        // Collects the particle systems under the spawn point again on every call, then stops and
        // clears them before replaying them on loop.
        particles = transform.GetComponentsInChildren<ParticleSystem>();
        StopParticle();
        for (int i = 0; i < particles.Length; i++)
        {
            if (particles[i] != null)
            {
                particles[i].loop = true;
                particles[i].Play();
            }
        }
    }

    public void StopParticle()
    {
        for (int i = 0; i < particles.Length; i++)
        {
            if (particles[i] != null && particles[i].isPlaying)
            {
                particles[i].Stop();
                particles[i].Clear();
            }
        }
    }
    #endregion

    public void EnablePrefab()
    {
        enemy.deadEffect.SetActive(true);
        EnemyDeadMode deadMode = enemy.deadEffect.GetComponent<EnemyDeadMode>();
        // A jump death gets a listener that restores the camera when it calls back; a ground death
        // is placed at the death anchor and gets the optional ground animation.
        if (isJumpDead)
        {
            deadMode.jumpDead.SetActive(true);
            EnemyParticleDead particleDead = deadMode.jumpDead.GetComponent<EnemyParticleDead>();
            particleDead.SetEnemyDeadListener(new EnemyDeadListener(this), enemy);
            particleDead.Reset();
        }
        else
        {
            deadMode.groundDead.transform.position = curDeadTrans != null ? curDeadTrans.position : curEnemy.transform.position;
            deadMode.groundDead.SetActive(true);
            EnemyParticleDead particleDead = deadMode.groundDead.GetComponent<EnemyParticleDead>();
            if (deadMode.groundAniDead != null)
            {
                deadMode.groundAniDead.SetActive(true);
                particleDead.SetAnimation(deadMode.groundAniDead.GetComponent<Animation>(), enemy);
            }
            else
            {
                particleDead.SetAnimation(null, enemy);
            }
 
            particleDead.Reset();
        }
    } 

    /// <summary>
    /// Combo count goes up by one when this kill comes within the combo show time of the last one,
    /// otherwise it restarts at 1. Example: with a 2 second window and the last kill at 10.0, a
    /// kill at 11.5 adds one and a kill at 12.5 resets; real time is used, so slow motion does not
    /// stretch the window.
    /// </summary>
    private void ShowComboAttackUI()
    {
        if (Player.self.attribute.ComboCount == 0)
        {
            Player.self.attribute.ComboCount = 1;
        }
        else
        {
            if ( Time.realtimeSinceStartup - Player.self.preStartTime > LTUIManager.instance.GetPanel("GameRunPanel").GetComponent<UIGameTools>().getComboShowTime() )
            {
                Player.self.attribute.ComboCount = 1;
            }
            else
            {
                Player.self.attribute.ComboCount = Player.self.attribute.ComboCount + 1;
            }
        }
        Player.self.preStartTime = Time.realtimeSinceStartup;
        if (Player.self.attribute.ComboCount > Player.self.attribute.MaxComboCount)
        {
            Player.self.attribute.MaxComboCount = Player.self.attribute.ComboCount;
        }
        // The combo UI shows only from the second kill in a row.
        if (Player.self.attribute.ComboCount > 1)
        {
            LTUIInterface.instance.setComboValue(Player.self.attribute.ComboCount);
            LTUIInterface.instance.setComboTime(true);
        }
    }
}

/// <summary>
/// Built in EnablePrefab for the jump death; it keeps the manager so its callback can move the
/// camera back.
/// </summary>
public class EnemyDeadListener : IEnemyDeadListener {

    private EnemyManager manager;

    public EnemyDeadListener( EnemyManager manager )
    {
        this.manager = manager;
    }

    public void callback()
    {
        manager.EndCameraMove();
        Player.self.hasFlyEnemy = false;
    }
}
