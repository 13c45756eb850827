/*
 * Drives the runner character one physics step at a time, from pause handling through skills,
 * movement, gestures and animation to camera follow. FixedUpdate picks one of two movement paths:
 * NaviRun places the character on a spline each step, and NormalRun moves it with the
 * CharacterController. A gesture stored by SetGestureId is read by the apply methods in the same
 * step and cleared at the end of FixedUpdate. Jump, attack and slide share the flags doingJump,
 * doingAttack and downLastTime, and applyAnimation picks a clip from them by priority. Dead starts
 * a coroutine that ends in Revive or the fail dialog, while Restart, Init and SetModel reset the
 * shared state.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Exposes the active instance through the static self, which Awake assigns, so other components
/// reach it as Player.self.
/// </summary>
public class Player : MonoBehaviour
{ 
    /// <summary>
    /// Used by NormalRun for Move and isGrounded. ExecuteDeath disables it, and Revive and Init
    /// enable it again.
    /// </summary>
    private CharacterController controller;
	/// <summary>
	/// Lateral speed scale for tilt and horizontal input, each clamped to ±0.2 first. At 400 one
	/// input gives at most 80 units per second.
	/// </summary>
	public float m_shiftSpeed = 400.0f;		
    public float m_rotationSpeed = 10.0f;
	public float m_moveSpeed = 15.0f;			
	/// <summary>
	/// Initial upward speed of a jump. With jumpGravity -500, the spline jump height is 1000t -
	/// 250t², which peaks at 1000 after 2 s and returns to zero at 4 s.
	/// </summary>
	public float jumpSpeed = 1000.0f;
	public float jumpAttackSpeed = 225.0f;	
	/// <summary>
	/// Multiplies forward speed. Both run paths add 0.001 per second and clamp it to [1, 1.5]. Init
	/// resets it to 1.
	/// </summary>
	public float speedFactor = 1.0f;		// the acceleration speed of player

	/// <summary>
	/// Static handle to the player, set in Awake. If several instances exist, the last one to wake
	/// wins.
	/// </summary>
	public static Player self;
	/// <summary>
	/// pause and dead stop movement in FixedUpdate and block SetGestureId and SetChooseRoad.
	/// calcMotion counts distance only in normal. Init leaves the player in pause and Revive
	/// returns it to normal.
	/// </summary>
	public PlayerState m_playerState;		
    [HideInInspector]
    public ChooseRoad m_chooseRoad;     // choose road

	/// <summary>
	/// Seconds of pickup acceleration left. applyState lowers it every active step, and while it is
	/// above zero NormalRun uses m_accelerationSpeed as the forward speed.
	/// </summary>
	public float accelerationLastTime;    // the acceleration last time
	public float m_accelerationSpeed;	  // the acceleration speed of getting big star

	/// <summary>
	/// Remaining slide time in seconds. applyDown sets it to the slide clip length and
	/// applyAnimation counts it down. Jumps and attacks cancel it by setting -1, and
	/// CheckDoingAction treats any positive value as busy.
	/// </summary>
	public float downLastTime;		// the slipe last time
	/// <summary>
	/// When true, calcMotion treats three stalled steps in a row as hitting a wall. Init clears it.
	/// </summary>
	public bool canHit;

    // controller
	public bool canRun;
	/// <summary>
	/// Jump input buffer. An up gesture arms it for 0.1 s, so the jump fires on the first grounded
	/// step within that window even if the gesture came slightly before landing.
	/// </summary>
	private float doingJumpTime;                // a small time for action transition  
	private float doingJumpAttackTime;			// a small time and postpone time for jump attack action transition

	/// <summary>
	/// Set when a jump starts and cleared on landing (NormalRun) or when the spline jump height
	/// reaches zero (ApplyNaviJump).
	/// </summary>
	public bool doingJump;
	/// <summary>
	/// True while an attack clip is running. applyAttack clears it when attackTime passes
	/// attackTotalTime without a queued combo.
	/// </summary>
	public bool doingAttack;

    // forward direction
	public Transform m_headTransform;
    /// <summary>
    /// Camera anchor restored by Revive in touch mode after Dead moved the camera to the head.
    /// </summary>
    public Transform lookMapTransform;
	/// <summary>
	/// Travel direction. NaviRun rebuilds it from successive spline points, and NormalRun rotates
	/// toward it. It is not normalized: applyTurn passes a unit right vector, but spline
	/// differences can have any length.
	/// </summary>
	public Vector3 m_forwardDirection;
	public Transform m_curRoad;

	/// <summary>
	/// -1 for left, +1 for right and 0 for no pending turn. It falls back to 0 when turnDelayTime
	/// runs out.
	/// </summary>
	private  int turnDirection;         // the turn direction
	private  bool canTurn;
	/// <summary>
	/// Set by entering a turn box in OnTriggerEnter. Reset to none after a turn is taken so one box
	/// allows only one turn.
	/// </summary>
	private TurnType turnType;			// the turn type 
	/// <summary>
	/// A left or right gesture keeps the turn request alive for one second while the player
	/// approaches the turn box.
	/// </summary>
	private float turnDelayTime;        // the delay time of trun
	/// <summary>
	/// Position of the last turn box entered. applyTurn measures the distance ahead to it.
	/// </summary>
	private Transform turnTrans;

	/// <summary>
	/// Velocity in the player's local space: z is forward speed, x is sensor shift and y is
	/// vertical speed. NormalRun converts it to world space with the transform each step.
	/// </summary>
	private Vector3 moveDirection = Vector3.forward;		// the directive of player move  
    /// <summary>
    /// Vertical acceleration in units per second squared, used by both the spline jump parabola and
    /// the controller jump.
    /// </summary>
    public float jumpGravity = -500.0f;                     // the gravity of jump
    public bool openAutoAttack = true;                      // is auto attack enabled    
    /// <summary>
    /// Lane shift distance. SetHandShift rewrites its sign each call, negative for left and
    /// positive for right, and keeps its size.
    /// </summary>
    public float shiftDistance = 2.0f;                      // the distance of shift
    /// <summary>
    /// Lane index kept in 0..2 by HandShift. Revive and Init put it back to 1.
    /// </summary>
    public int roadIndex = 1;                               // the road index, 0 for left, 1 for center, 2 for right
    /// <summary>
    /// the time of total shift
    /// </summary>
    private float totalShiftTime = 0.3f;                    
    public float playerChangedTime = 10.0f;                 // the buff of player change valid time

    /// <summary>
    /// World-space displacement handed to CharacterController.Move in NormalRun.
    /// </summary>
    private Vector3 motion;
    /// <summary>
    /// Cached transform, set first in Awake because every movement method uses it.
    /// </summary>
    private Transform tr;

    // The Propety of Animation
    public Transform[] rolesTrans;
    /// <summary>
    /// Role model currently parented under the player. SetModel swaps it.
    /// </summary>
    private Transform curRoleTrans;
    public Transform bloodPoint;
    public Transform startRoad;
    /// <summary>
    /// Revive point taken from an end trigger: its first child if it has one, otherwise the trigger
    /// itself. Init clears it so Revive falls back to the start location.
    /// </summary>
    private Transform reviveTrans;

    /// <summary>
    /// Latest gesture. The apply methods read it, some set it to none once handled, and FixedUpdate
    /// clears it after movement so a gesture lasts for at most one physics step.
    /// </summary>
    private Gesture m_gestureId;        // gesture
    public ModelControl modelControl;

    /// <summary>
    /// Rotation the transform eases toward. It is kept between steps, so a missed ground raycast
    /// leaves the previous target in place.
    /// </summary>
    private Quaternion m_targetRot;

    // Initalization
    private Vector3 initLocation;
    private Quaternion initRotation;

    // Player Attribute
    public PlayerAttribute attribute;
    /// <summary>
    /// Selects the ambient loop in applyState (1 water, 3 fire) and adds a flat 20 to normal run
    /// speed on level 3. Init sets it to 1.
    /// </summary>
    public int curLevel;

    // Sound of Map
    public AudioSource fireSound;
    public AudioSource waterSound;

    // Sound of Game
    public AudioSource backgroundSound;

    // Player Wall State
    public LeanWall leanWall;

    // Control Other Player
    public bool autoNavigation;
    /// <summary>
    /// Spline the player follows while autoNavigation is on.
    /// </summary>
    public SplineController naviSpline;
    [HideInInspector]
    public float naviShift;
    /// <summary>
    /// Clamp for naviShift on the sensor path only. Hand lane shifts add to naviShift without this
    /// limit.
    /// </summary>
    private float naviMaxShift; // the max shift of navigation
    /// <summary>
    /// Spline parameter. It advances by curSpeed each step and NaviReset sets it back to 0.
    /// </summary>
    private float naviTime;     // 1 time for 1 second
    /// <summary>
    /// Set to 0.8 by NaviReset. It scales how fast naviTime advances.
    /// </summary>
    public float naviAcceleration;
    public Vector3 naviPos;
    /// <summary>
    /// Spline point from the previous step, used to derive the forward direction.
    /// </summary>
    private Vector3 naviPrePos;
    private Vector3 naviNextPos;
    /// <summary>
    /// Allows spline jumps. When false, ApplyNaviJump forces the height to 0 and ends any jump.
    /// </summary>
    public bool naviCanJump;
    /// <summary>
    /// Height above the spline point, added after the lateral shift. It also tells CheckSkillStop
    /// whether the player is airborne on a spline.
    /// </summary>
    private float naviJumpHeight;
    public Vector3 naviLookPoint;       // the point camera look at
    public float normalLookHeight;

    // Death Force
    public Vector3 deathForce;

    /// <summary>
    /// Seconds since the current jump began, fed into the jump equations.
    /// </summary>
    private float jumpTime;             // while player jumping , the time of playing
    /// <summary>
    /// Time into the current attack clip. It is compared with attackTotalTime, which is that clip's
    /// length.
    /// </summary>
    private float attackTime;           // the time of attack
    private float attackTotalTime;
    /// <summary>
    /// A second hit is queued while the first is playing.
    /// </summary>
    private bool isComboAttack;         // combo attack
    /// <summary>
    /// Becomes true once the 0.2 s combo window has passed. After that a click can no longer queue
    /// a combo.
    /// </summary>
    private bool isComboFlag;           // ensure combo
    [HideInInspector]
    public bool isPlayAttack1;          // attack 1
    // Combo Time
    private float curComboTime;
    /// <summary>
    /// The queued combo hit has not started yet. It is cleared when the second clip begins so only
    /// one extra hit plays.
    /// </summary>
    private bool isPlayCombo;
    // Fog
    public bool isFogMode;              // is fog mode

    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public SkillInfo[] commonSkill;     // the common skill

    // Task Related
	public GameObject itemModels;
	public GameObject pickEffect;
	/// <summary>
	/// Filled on the first StartStarEffect call. FixedUpdate hides pickEffect once none of these
	/// particles is playing.
	/// </summary>
	private ParticleSystem[] pickParticles;

    // Item Related
    [HideInInspector]
    public bool openSensor;             // the sensor is to control player shift and turn
    [HideInInspector]
    public float curShiftDistance;      // current shift distance
    /// <summary>
    /// Plays lane-change interpolation and random run actions. Created in Awake with
    /// totalShiftTime.
    /// </summary>
    private PlayerShift playerShift;    // the handler of shift
    /// <summary>
    /// Set when a death ends without protection. It keeps CheckGameUIPause false so the fail UI's
    /// pause does not freeze Time.timeScale.
    /// </summary>
    private bool isShowFail;            // is show Fail 
    private float curPlayerChangedTime; // the buff of player changed current time
    /// <summary>
    /// Child SkillLocked objects, inactive ones included, collected by Init and moved each step by
    /// both run paths.
    /// </summary>
    private SkillLocked[] skillLocked;
    /// <summary>
    /// Distance of each skill locker from the player, measured in Init. NaviRun places each locker
    /// that far ahead along the forward direction.
    /// </summary>
    private float[] skillDistance;		// the skill position to player position
    [HideInInspector]
    public float skill_y;
    private FarAttack farAttack;        // far attack with no wing feather
    [HideInInspector]
    public HitPointEffect hitPoint;
    public ChangeControl changeControl;
    /// <summary>
    /// Start-run ramp from 0 toward 1, eased by Lerp during the start animation. Init sets it to 0.
    /// </summary>
    private float runAccelerate;        // run by no-zero to normal speed
    public float startAccelerate = 1.0f;        // the acceleration
    private PlayerAttackTrigger playerAttack;
    [HideInInspector]
    public bool hasKilledEnemy;
    [HideInInspector]
    public float curSpeed;              // the speed of current run
    // Enemy Road Touch Control Mode Trigger
    [HideInInspector]
    public bool isEnemyRoadTouchMode;
    // Changed Skill Usage
    [HideInInspector]
    public int touchChangedMode;

    // Enemy Fly
    [HideInInspector]
    public bool hasFlyEnemy;
    [HideInInspector]
    public bool hasFlyEnemyStart;
    public float enemyFlyDistance = 5.0f;
    // Playe shift to left or right or random
    [HideInInspector]
    public IPlayerShiftListener listener;

    /// <summary>
    /// While true, NormalRun holds forward speed at 0.
    /// </summary>
    public bool stopRunInBossLevel;     // stop run in boss level
    /// <summary>
    /// While true, FixedUpdate skips movement as it does when paused, but the camera still follows.
    /// </summary>
    public bool stopRunInSuperSkill;     // stop run in using super skill
    public TutorialManager tutorialManager;
    public SkillManager skillManager;
    /// <summary>
    /// the index of enemy level
    /// </summary>
    public int enmeyLevel;
    /// <summary>
    /// is game restart
    /// </summary>
    public bool isRestart;
    public StoryManager storyManager;
    public GameObject bossTarget;
	/// <summary>
	/// Added to normal forward speed. Init sets it to 0.
	/// </summary>
	public float quickSpeed;					// the speed of run when ppc's super skill is enabled
	public bool quickAttack = true;			// whether the attack is quick
	public GameObject accelerateEffect;			// the effect of running when the speed is too quick
    /// <summary>
    /// Seconds of post-revive safety. When it runs out, RoadManager.ShowAllRoadsSafe is called
    /// again.
    /// </summary>
    private float safeTime;             // the time of safe state during death
	// start navmesh time  
	public float preStartTime;
    /// <summary>
    /// the time scale of game
    /// </summary>
    [HideInInspector]
    public float curTimeScale = 1.0f;
    /// <summary>
    /// the index of character
    /// </summary>
    public int CharacterIndex;
    // task manager
    public TaskManager taskManager;
    public GameObject bossStone;

	/// <summary>
	/// Position at the last calcMotion call, used to measure forward progress per step.
	/// </summary>
	private Vector3 preLocation;
    /// <summary>
    /// Consecutive stalled steps counted by calcMotion. It resets to 0 as soon as the player moves.
    /// </summary>
    private int cantMoveCount;
    /// <summary>
    /// enemy visible distance
    /// </summary>
    public float enemyVisibleDistance = 1000.0f;

    /// <summary>
    /// Captures components, the starting pose and fresh managers. SetModel must still run before
    /// the model-dependent logic works.
    /// </summary>
    void Awake()
    {
        self = this;
        controller = GetComponent<CharacterController>();
        playerAttack = GetComponentInChildren<PlayerAttackTrigger>();
        storyManager = GetComponent<StoryManager>();

        tr = transform;
        attribute = new PlayerAttribute();

        // initalization
        initLocation = tr.position;
        initRotation = tr.rotation;
        m_targetRot = tr.rotation;
        // Must come after tr is set, because every later movement path reads playerShift.
        playerShift = new PlayerShift(totalShiftTime);

        skillManager = new SkillManager();

        taskManager = new TaskManager();
    }

    /// <summary>
    /// Time.timeScale is set in Update so the UI pause freezes physics, and CheckGamePause also
    /// treats a zero time scale as a pause.
    /// </summary>
    void Update()
    {
        // If it is pause,set the timeScale to 0
        if (CheckGameUIPause())
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = curTimeScale;
        }
    }

    #region Game Logic
    /// <summary>
    /// Each physics step runs in this order: the UI pause guard, the main-menu idle animation,
    /// effect cleanup, the safe-time countdown, skills and hurt, the pause or super-skill freeze,
    /// tasks, sound, one of the two run paths, the random run action, clearing the gesture and the
    /// camera follow.
    /// </summary>
    void FixedUpdate()
    {
        // no logic in game ui pause
        if (CheckGameUIPause())
        {
            return;
        }
        // in main menu
        if (StartManager.self.isMainMenu)
        {
            // True only on the step where real time crosses a multiple of ten seconds. For
            // example, the previous time 19.99 gives 9.99 > 9 and the current 20.01 gives 0.01 <
            // 1, so the showcase plays about every 10 s.
            if (Time.realtimeSinceStartup % 10 < 1 && (Time.realtimeSinceStartup - Time.deltaTime) % 10 > 9)
            {
                // play superskill
                if (modelControl.ani != null && !modelControl.ani.IsPlaying(UIconfig.actionName[1]))
                {
                    // Plays the super-skill clip with its particles and queues actionName[0] to
                    // follow, skipped if the super-skill clip is already playing.
                    modelControl.ani.Play(UIconfig.actionName[1]);
                    modelControl.GetParticleManager().PlaySuperSkill();
                    modelControl.ani.PlayQueued(UIconfig.actionName[0]);
                }
            }

            return;
        }
        // task complete
        if (pickEffect.activeSelf)
        {
            bool isPlaying = false;
            // isPlaying turns true while any particle still plays, so the effect is hidden only once
            // all have stopped. pickParticles is filled by StartStarEffect.
            for (int i = 0; i < pickParticles.Length; i++)
            {
                if (pickParticles[i] != null && pickParticles[i].isPlaying)
                {
                    isPlaying = true;
                }
            }
            if (!isPlaying)
            {
                pickEffect.SetActive(false);
            }
        }



        // Counts the post-revive safety time down in game time and notifies RoadManager once when
        // it reaches zero.
        if (safeTime > 0)
        {
            safeTime -= Time.deltaTime;
            // safe time over
            if (safeTime <= 0)
            {
                RoadManager.self.ShowAllRoadsSafe();
            }
        }

        // Skills and hurt effects advance only while the game is not paused or dead.
        bool isGamePause = CheckGamePause();
        if (!isGamePause)
        {
            skillManager.ApplySkill();
            modelControl.HurtLogic();
        }

        // Freeze branch: the camera keeps following, speed reads 0, the pending gesture is dropped
        // and the run clip restarts if nothing is playing. The return skips all movement.
        if (isGamePause || stopRunInSuperSkill)
        {
            if (smoothfollow.self != null)
            {
                smoothfollow.self.UpdateFollow();
            }
            curSpeed = 0;
            m_gestureId = Gesture.none;
            if (!modelControl.ani.isPlaying)
            {
                modelControl.playRun();
            }
            return;
        }

        // Task logic runs only on active steps, after the freeze check.
        taskManager.Logic();

        applyState();   // set global player status

        // the game is start or story, running naviMesh 
        if (autoNavigation)
        {
            NaviRun();
            calcMotion();
        }
        else
        {
            NormalRun();
        }
        // random play action
        if (!StartManager.self.startAnimation)
        {
            playerShift.RandomRunLogic();
        }

        // Clears any gesture not handled this step so it cannot fire later.
        m_gestureId = Gesture.none;
        smoothfollow.self.UpdateFollow();
    }

    /// <summary>
    /// is Game Pause
    /// </summary>
    /// <returns></returns>
    public bool CheckGamePause()
    {
        // Counts death as a pause but not the fail dialog, unlike CheckGamePauseWithoutPlayerDead.
        return m_playerState == PlayerState.pause
          || (LTUIInterface.instance != null && LTUIInterface.instance.getGamePauseState())
          || m_playerState == PlayerState.dead || Time.timeScale == 0;
    }

    /// <summary>
    /// Used To Judge If the Player is Activity
    /// </summary>
    /// <returns></returns>
    public bool CheckGamePauseWithoutPlayerDead()
    {
        // The reverse split: death does not count but the fail dialog does, so callers can tell a
        // living paused player from a dead one.
        return m_playerState == PlayerState.pause
                || (LTUIInterface.instance != null && LTUIInterface.instance.getGamePauseState())
                || isShowFail || Time.timeScale == 0;
    }

    /// <summary>
    /// Check Game UI Pause
    /// </summary>
    /// <returns></returns>
    public bool CheckGameUIPause()
    {
        // UI pause only. It is ignored while the fail dialog shows, so Update does not force the
        // time scale to 0 then.
        return LTUIInterface.instance != null && LTUIInterface.instance.getGamePauseState() && !isShowFail;
    }

    /// <summary>
    /// safeTime Propety
    /// </summary>
    public float SafeTime
    {
        get { return safeTime; }
        set { safeTime = value; }
    }

    /// <summary>
    /// Task Effect && Sound
    /// </summary>
    public void StartStarEffect()
    {
        if (!pickEffect.activeSelf)
        {
            pickEffect.SetActive(true);
        }
        if (pickParticles == null)
        {
            pickParticles = pickEffect.GetComponentsInChildren<ParticleSystem>();
        }
        if (pickParticles != null)
        {
            for (int i = 0; i < pickParticles.Length; i++)
            {
                if (pickParticles[i] != null)
                {
                    if (pickParticles[i].isPlaying)
                    {
                        pickParticles[i].Stop();
                        pickParticles[i].Clear();
                    }
                    pickParticles[i].Play();
                }
            }
        }
    }

    /// <summary>
    /// Places the player at the spline point, turns it to the ground, adds the lateral offset,
    /// applies jump and actions, lifts by the jump height, then moves the skill lockers. Position
    /// is rebuilt from naviPos every step, so offsets are totals rather than increments.
    /// </summary>
    private void NaviRun()
    {
        // acceleration
        if (!smoothfollow.self.isPauseCamera)
        {
            // curSpeed is the spline parameter step for this physics step, not a world distance.
            // With a 0.02 s step, speedFactor 1 and naviAcceleration 0.8, naviTime advances by 0.016
            // per step.
            curSpeed = Time.deltaTime * speedFactor * naviAcceleration;
            // speedFactor grows by 0.001 per second and is clamped to [1, 1.5], so reaching full
            // speed takes 500 seconds of running.
            speedFactor += Time.deltaTime * 0.001f;
            if (speedFactor > 1.5f)
            {
                speedFactor = 1.5f;
            }
            else if (speedFactor < 1)
            {
                speedFactor = 1;
            }
        }
        else
        {
            curSpeed = 0;
        }
        // move
        naviTime += curSpeed;
        naviPos = naviSpline.getPointAtTime(naviTime);
        // set forward direction
        if (naviPos != naviPrePos)
        {
            m_forwardDirection = naviPos - naviPrePos;
        }
        tr.position = naviPos;
        // look at
        // adjust the rotation according to the angle of road
        RaycastHit hitInfo;
        // Casts 50 units down from 10 above the player and turns the up axis to the ground normal.
        // Trigger hits are ignored, and a miss keeps the last target.
        Ray ray = new Ray(tr.position + tr.up * 10, -tr.up);
        if (Physics.Raycast(ray, out hitInfo, 50))
        {
            if (!hitInfo.collider.isTrigger)
            {
                m_targetRot = Quaternion.LookRotation(m_forwardDirection,
                                                      hitInfo.normal);
            }
        }

        // Eases toward the target. With rotation speed 10 and a 0.02 s step it closes 20% of the
        // gap each step.
        tr.rotation = Quaternion.Lerp(tr.rotation, m_targetRot, m_rotationSpeed * Time.deltaTime);
            
        if (openSensor)
        {
            // the sensor control to shift
            naviShift += Mathf.Clamp(Input.acceleration.x, -0.2f, 0.2f) * m_shiftSpeed * Time.deltaTime;
            naviShift += Mathf.Clamp(Input.GetAxis("Horizontal"), -0.2f, 0.2f) * m_shiftSpeed * Time.deltaTime;
            naviShift = Mathf.Clamp(naviShift, -naviMaxShift, naviMaxShift);
            tr.position += tr.right * naviShift;
        }
        else
        {
            // the hand control to shift
            HandShift();
            HandShiftLogic();
            naviShift += curShiftDistance;
            tr.position += tr.right * naviShift;
        }

        // The jump height is computed after the shift and added last, so attacks and slides see
        // the new jump state in the same step.
        ApplyNaviJump();
        applyAttack();      // control attack
        applyDown();        // control down
        tr.position += tr.up * naviJumpHeight;
        applyAnimation();   // control animation

        // update skill point locker && body lock
        if (skillLocked != null)
        {
            for (int i = 0; i < skillLocked.Length; i++)
            {
                if (skillLocked[i].heightLocked)
                {
                    skillLocked[i].transform.position = naviPos + skillDistance[i] * m_forwardDirection.normalized;
                }
                else
                {
                    skillLocked[i].transform.position = naviPos + tr.up * naviJumpHeight + skillDistance[i] * m_forwardDirection.normalized;
                }
            }
        }
        // Saved for the next step's direction, and also the camera look point.
        naviPrePos = naviPos;
        naviLookPoint = naviPos;
    }
    #endregion

    #region Hand Shift

    /// <summary>
    /// Gestures are read only when no lane change is playing. At the edge lanes the gesture is
    /// still used up but no shift starts.
    /// </summary>
    private void HandShift()
    {
        if (!ShowShiftAnimation())
        {
            if (m_gestureId == Gesture.left)
            {
                m_gestureId = Gesture.none;
                if (roadIndex > 0)
                {
                    roadIndex--;
                    SetHandShift(true);
                }
            }
            else if (m_gestureId == Gesture.right)
            {
                m_gestureId = Gesture.none;
                if (roadIndex < 2)
                {
                    roadIndex++;
                    SetHandShift(false);
                }
            }
        }
    }

    public bool ShowShiftAnimation()
    {
        return playerShift.showAnimation;
    }

    /// <summary>
    ///  Shift to the left side or to the right side, and then the player go up 
    /// </summary>
    /// <param name="isLeft"></param>
    public void SetHandShift(bool isLeft)
    {
        // if playe shift
        shiftDistance = Mathf.Abs(shiftDistance) * (isLeft ? -1 : 1);
        // if player has shift animation when player jump
        if (modelControl.HasJumpShift())
        {
            // The second argument is true only when the player is not jumping, attacking, in a
            // locking skill or sliding.
            float time = modelControl.PlayShift(isLeft, !CheckDoingAction());
            if (CharacterIndex == 2)
            {
                time /= 1.8f;
            }
            playerShift.StartShift(shiftDistance, time);
        }
        else
        {
            playerShift.StartShift(shiftDistance, 0.2f);
        }
        playerShift.Reset();
    }

    /// <summary>
    /// While a shift plays, this step's lateral delta is taken from PlayerShift and the run clip
    /// restarts if idle. When it ends, the pending listener fires once and the delta drops to 0.
    /// </summary>
    private void HandShiftLogic()
    {
        if (playerShift.showAnimation)
        {
            playerShift.Update();
            curShiftDistance = playerShift.deltaDistance;
            if (!modelControl.ani.isPlaying)
            {
                modelControl.playRun();
            }
        }
        else
        {
            if (listener != null)
            {
                listener.callback();
                listener = null;
            }
            curShiftDistance = 0;
        }
    }

    /// <summary>
    /// Cancels any lane change and its listener without firing the callback.
    /// </summary>
    public void ResetHandShift()
    {
        playerShift.showAnimation = false;
        listener = null;
    }

    #endregion

    /// <summary>
    /// Set the listener
    /// </summary>
    /// <param name="listener"></param>
    public void SetPlayerShiftListener(IPlayerShiftListener listener)
    {
        this.listener = listener;
    }

    /// <summary>
    /// is the player doing an action
    /// </summary>
    /// <returns></returns>
    public bool CheckDoingAction()
    {
        // Returns true while the player is busy with a jump, attack, locking skill or slide.
        return doingJump || doingAttack || skillManager.CheckSkillNotChangeAnimation() || downLastTime > 0;
    }

    #region Navi
    /// <summary>
    /// start the navigation
    /// </summary>
    /// <param name="_autoNavi"></param>
    /// <param name="_spline"></param>
    public void EnterNavi(bool _autoNavi, SplineController _spline, float _maxShift)
    {
        autoNavigation = _autoNavi;
        // manual run
        if (!_autoNavi)
        {
            m_forwardDirection = tr.forward;
            return;
        }
        naviSpline = _spline;
        naviMaxShift = _maxShift;
        NaviReset();
    }
    /// <summary>
    /// change spline without rotation
    /// </summary>
    /// <param name="anotherSpline"></param>
    public void EnterNaviFromAnotherNavi(SplineController anotherSpline)
    {
        anotherSpline.Setup(false);
        naviSpline = anotherSpline;
    }

    /// <summary>
    /// Restarts at spline parameter 0 and seeds the previous point there so the first step yields a
    /// sensible direction. A jump already in progress keeps its height.
    /// </summary>
    private void NaviReset()
    {
        // follow the navigation road, so it can jump in navigation
        naviCanJump = true;
        naviTime = 0;
        naviAcceleration = 0.8f;
        if (naviSpline != null)
        {
            naviPrePos = naviSpline.getPointAtTime(naviTime);
        }
        if (!doingJump)
        {
            naviJumpHeight = 0;
        }
    }

    /// <summary>
    /// An up gesture starts a jump only when not already jumping, and cancels attacks and slides.
    /// Height then follows the parabola until it drops to zero or below. At 0.02 s the first step
    /// already gives 19.9 units.
    /// </summary>
    private void ApplyNaviJump()
    {
        if (m_gestureId == Gesture.up && !doingJump && naviCanJump)
        {
            doingJump = true;
            doingAttack = false;
            // cast skill or attack
            if (!skillManager.playSkill)
            {
                modelControl.StopParticles();
            }
            jumpTime = 0.0f;
            downLastTime = -1.0f;
            modelControl.StopPlay();
            modelControl.JumpSound();
            modelControl.JumpIndex = Random.Range(0, modelControl.jumpName.Length);
        }
        if (doingJump)
        {
            jumpTime += Time.deltaTime;
            naviJumpHeight = jumpSpeed * jumpTime + 0.5f * jumpGravity * Mathf.Pow(jumpTime, 2.0f);
        }
        if (naviJumpHeight <= 0 || !naviCanJump)
        {
            naviJumpHeight = 0;
            doingJump = false;
        }
    }
    #endregion

    /// <summary>
    /// Adds this step's time and reports whether the attack is still within 0.2 s, about ten steps
    /// at 0.02 s. That limits how late a combo click is accepted.
    /// </summary>
    private bool CheckComboAttack()
    {
        curComboTime += Time.deltaTime;
        return curComboTime <= (0.1f + 0.1f);
    }

    #region Normal Run
    /// <summary>
    /// Forward speed is chosen by priority: start ramp, then forced stop, then idle at 40%, then
    /// acceleration pickup, then normal speed. After that come grounding, turning, jumping,
    /// attacking, shifting, sliding, animation and finally the controller move.
    /// </summary>
    private void NormalRun()
    {
        if (StartManager.self.startAnimation)
        {
            // run
            runAccelerate = Mathf.Lerp(runAccelerate, 1, Time.deltaTime * startAccelerate);
            moveDirection.z = m_moveSpeed * runAccelerate;
            StartManager.self.startCamera.camera.fieldOfView = Mathf.Lerp(StartManager.self.startCamera.camera.fieldOfView, 90, Time.deltaTime * 1.7f);
        }
        else if (hasFlyEnemy || tutorialManager.CheckAttackTutorial(false) || stopRunInBossLevel || smoothfollow.self.isPauseCamera)
        {
            moveDirection.z = 0;
        }
        else if (m_playerState == PlayerState.idle)
        {
            // Idle state runs at 40% speed, 6 units per second with the default 15.
            moveDirection.z = m_moveSpeed * 0.4f;
        }
        else if (accelerationLastTime > 0)
        {
            moveDirection.z = m_accelerationSpeed;
        }
        else
        {
            // Normal speed is m_moveSpeed·speedFactor plus the super-skill bonus. With 15 and
            // speedFactor 1 that is 15 units/s, and level 3 adds a flat 20.
            moveDirection.z = m_moveSpeed * speedFactor + quickSpeed;
            if (curLevel == 3)
            {
                moveDirection.z += 20;
            }
            speedFactor += Time.deltaTime * 0.001f;
            if (speedFactor > 1.5f)
            {
                speedFactor = 1.5f;
            }
            else if (speedFactor < 1)
            {
                speedFactor = 1;
            }
        }

        // When grounded, the jump flag is cleared, the head height is stored for the camera and
        // the character turns upright toward the travel direction.
        if (controller.isGrounded)
        {
            doingJump = false;

            normalLookHeight = m_headTransform.position.y;
            moveDirection.y = 0.0f;
            m_targetRot = Quaternion.LookRotation(m_forwardDirection, Vector3.up);
            tr.rotation = Quaternion.Lerp(tr.rotation, m_targetRot, m_rotationSpeed * Time.deltaTime);
        }

        // Turns are handled only in sensor mode. In hand mode the same gestures go to HandShift
        // below.
        if (openSensor)
        {
            applyTurn();      // control turn
        }
        applyJump();          // control jump
        applyAttack();      // control attack

        if (openSensor)
        {
            applyShift();       // control shift
        }
        else
        {
            // noraml run  
            HandShift();
            HandShiftLogic();
            naviShift += curShiftDistance;
        }
        applyDown();        // control down

        applyAnimation();   // control animation
        
        // The local velocity is turned into world space and scaled to this step. The lane delta is
        // already a distance, so it is added unscaled.
        motion = tr.TransformDirection(moveDirection) * Time.deltaTime;
        motion += tr.right * curShiftDistance;

        // Distance this step, for example 15 × 0.02 = 0.3.
        curSpeed = moveDirection.z * Time.deltaTime;
        
        if (canRun)
        {
    		// Measures movement since the last call before this step's Move, so the stall check
    		// sees the previous step's result.
    		calcMotion();
            controller.Move(motion);      // use CharacterController.Move to move the player

            // Cleared after every move, so a wall lean affects applyShift only if it is set again
            // before the next step.
            leanWall = LeanWall.none;
			
            // update skill point locker
            if (skillLocked != null)
            {
                // Lockers are children and move with the player. Subtracting the lane delta takes
                // that shift back out, and height-locked ones are pinned to skill_y.
                for (int i = 0; i < skillLocked.Length; i++)
                {
                    skillLocked[i].transform.position -= tr.right * curShiftDistance;
                    Vector3 temp = skillLocked[i].transform.position; 
                    if (skillLocked[i].heightLocked)
                    {
                       skillLocked[i].transform.position = new Vector3(temp.x, skill_y, temp.z);
                    }
                }
            }

        }
    }
    #endregion

    #region Trigger Logic
    /// <summary>
    /// Ignored while restarting. A turn box's name selects the allowed turn, with any name other
    /// than the two matched ones treated as right. End triggers record the revive point and can
    /// load the next level. The start_cab trigger also ends the level.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (isRestart)
        {
            return;
        }
        if (other.CompareTag("turn box"))
        {
            if (other.name.Equals("turn_both"))
            {
                turnType = TurnType.both;
            }
            else if (other.name.Equals("turn_left"))
            {
                turnType = TurnType.left;
            }
            else
            {
                turnType = TurnType.right;
            }
            turnTrans = other.transform;
        }
        else if (other.CompareTag("end"))
        {
            if (other.transform.GetChildCount() > 0)
            {
                reviveTrans = other.transform.GetChild(0);
            }
            else
            {
                reviveTrans = other.transform;
            }
            // other player need load other level
            if (other.name.Length > 3 && !other.name.Equals("end_cab"))
            {
                MapManager.self.TriggerEnd(other.gameObject);
            }
        }
        else if (other.CompareTag("start"))
        {
            // start
            if (other.name.Equals("start_cab"))
            {
                MapManager.self.TriggerEnd(other.gameObject);
            }
        }
    }
    #endregion

    #region Apply State
    /// <summary>
    /// Counts the acceleration pickup down and starts the level ambience and background music when
    /// sound is on and they are not already playing. Background music is held off while restarting.
    /// </summary>
    private void applyState()
    {
        accelerationLastTime -= Time.deltaTime;
        // Set sound
        switch (curLevel)
        {
            case 1:
                if (LTUIInterface.instance.IsSoundOn && !waterSound.isPlaying)
                {
                    waterSound.Play();
                }
                break;
            case 2:
                break;
            case 3:
                if (LTUIInterface.instance.IsSoundOn && !fireSound.isPlaying)
                {
                    fireSound.Play();
                }
                break;
        }
        if (LTUIInterface.instance.IsSoundOn && !backgroundSound.isPlaying && !isRestart)
        {
            backgroundSound.Play();
        }
    }
    #endregion


    #region Apply all Logic about input operation
    /// <summary>
    /// Apply the shift of sensor
    /// </summary>
    private void applyShift()
    {
        moveDirection.x = Mathf.Clamp(Input.acceleration.x, -0.2f, 0.2f) * m_shiftSpeed;
        moveDirection.x += Mathf.Clamp(Input.GetAxis("Horizontal"), -0.2f, 0.2f) * m_shiftSpeed;
        switch (leanWall)
        {
            case LeanWall.left:
                moveDirection.x = Mathf.Clamp(moveDirection.x, 1, m_shiftSpeed);
                break;
            case LeanWall.right:
                moveDirection.x = moveDirection.x > 0 ? -1 : moveDirection.x;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// apply the jump
    /// </summary>
    private void applyJump()
    {
        if (m_gestureId == Gesture.up)
        {
            doingJumpTime = 0.1f;
        }
        if (controller.isGrounded && doingJumpTime > 0)
        {
            moveDirection.y = jumpSpeed * 1.0f;
            m_gestureId = Gesture.none;

			if (!skillManager.playSkill)
			{
            	modelControl.StopParticles();
			}
            jumpTime = 0.0f;
            doingJump = true;
            doingJumpTime = -1.0f;
            modelControl.JumpSound();
            doingAttack = false;
            modelControl.StopPlay();
            modelControl.JumpIndex = Random.Range(0, modelControl.jumpName.Length);
            downLastTime = -1.0f;
        }
        if (doingJumpTime > 0.0f)
        {
            doingJumpTime -= Time.deltaTime;
        }
        if (doingJumpAttackTime > 0)
        {
            doingJumpAttackTime -= Time.deltaTime;
        }
        if (doingJump)
        {
            jumpTime += Time.deltaTime;
            moveDirection.y = jumpSpeed * 1.0f + jumpGravity * jumpTime;
        }
        else if (!controller.isGrounded)
        {
            moveDirection.y += jumpGravity * Time.deltaTime;
        }
        else
        {
            moveDirection.y = 0;
        }
    }

    /// <summary>
    /// apply the attack
    /// </summary>
    private void applyAttack()
    {
        if (!skillManager.CheckSkillCanAttack())
        {
            doingAttack = false;
            return;
        }

        // Once the window closes, isComboFlag stays true for the rest of this attack and blocks
        // further combo clicks.
        if (doingAttack && !isComboFlag)
        {
            isComboFlag = !CheckComboAttack();
        }

        // Gesture attacks work only when auto attack is off and no shape-change item or skill is
        // active.
        if (!openAutoAttack
            && !ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_SHAPECHANGED)
            && !skillManager.CheckSkillShapeChanged())
        {
            if (m_gestureId == Gesture.click || m_gestureId == Gesture.leftattack || m_gestureId == Gesture.rightattack || m_gestureId == Gesture.centerattack)
            {
                if (!doingAttack)
                {
                    doingAttack = true;

                    modelControl.AttackSound();

                    curComboTime = 0;
                    attackTime = 0;
                    isComboAttack = false;
                    isComboFlag = false;
                    isPlayCombo = false;
                    hasKilledEnemy = false;

                    // Characters 1 and 3 always use attack1. The others choose by touch zone: left
                    // gives attack2, right attack1, and center or a plain click a random one.
                    if (CharacterIndex == 1 || CharacterIndex == 3)
                    {
                        isPlayAttack1 = true;
                    }
                    else if (m_gestureId == Gesture.leftattack)
                    {
                        touchChangedMode = 1;
                        isPlayAttack1 = false;
                    }
                    else if (m_gestureId == Gesture.rightattack)
                    {
                        touchChangedMode = 3;
                        isPlayAttack1 = true;
                    }
                    else if (m_gestureId == Gesture.centerattack)
                    {
                        touchChangedMode = 2;
                        isPlayAttack1 = Random.Range(0, 2) == 0;
                    }
                    else
                    {
                        touchChangedMode = 0;
                        isPlayAttack1 = Random.Range(0, 2) == 0;
                    }

                    string name;
                    // Quick clips are used only in touch mode when the model has a non-empty quick
                    // clip name and quickAttack is set.
                    if (isEnemyRoadTouchMode && modelControl.quickAttack1Name != null && !modelControl.quickAttack1Name.Equals(string.Empty) && quickAttack)
                    {
                        name = isPlayAttack1 ? modelControl.quickAttack1Name : modelControl.quickAttack2Name;

                    }
                    else
                    {
                        name = isPlayAttack1 ? modelControl.attack1Name : modelControl.attack2Name;
                    }

                    // The attack lasts exactly as long as the chosen clip. The clip name must
                    // exist in the model's animation or the lookup fails.
                    attackTotalTime = modelControl.ani[name].length;

                    downLastTime = -1.0f;
                    modelControl.StopPlay();
                    GameObject prefab = isPlayAttack1 ? modelControl.GetParticleManager().leftAttack : modelControl.GetParticleManager().rightAttack;
                    modelControl.PlayParticles(prefab, false);

                    if (farAttack != null)
                    {
                        farAttack.hasCreated = false;
                    }
                }
                else if (CharacterIndex != 1 && CharacterIndex != 3 && m_gestureId == Gesture.click && !isComboAttack && !isComboFlag && modelControl.attack2Name != null)
                {
                    isComboAttack = true;
                    isPlayCombo = true;
                    if (farAttack != null)
                    {
                        farAttack.hasCreated = false;
                    }
                }
            }
        }
        if (doingAttack)
        {
            attackTime += Time.deltaTime;
            if (attackTime >= attackTotalTime)
            {
                // The combo hit restarts the timer with the other clip for characters other than 1
                // and 3, and re-reads that clip's length with the same quick-clip rule.
                if (isComboAttack && isPlayCombo)
                {
                    isPlayCombo = false;
                    attackTime = 0;

                    if (CharacterIndex != 1 && CharacterIndex != 3)
                    {
                        isPlayAttack1 = !isPlayAttack1;
                    }

                    attackTotalTime = modelControl.ani[isEnemyRoadTouchMode && modelControl.quickAttack1Name != null && !modelControl.quickAttack1Name.Equals(string.Empty) && quickAttack
                        ? (isPlayAttack1 ? modelControl.quickAttack1Name : modelControl.quickAttack2Name)
                        : (isPlayAttack1 ? modelControl.attack1Name : modelControl.attack2Name)].length;
                    modelControl.StopPlay();
                    GameObject prefab = isPlayAttack1 ? modelControl.GetParticleManager().leftAttack : modelControl.GetParticleManager().rightAttack;
                    modelControl.PlayParticles(prefab, false);
                }
                else
                {
                    doingAttack = false;
                }
            }
        }
    }

    /// <summary>
    /// It will attack when call the method
    /// </summary>
    public void attack()
    {
        if (!skillManager.CheckSkillCanAttack() || ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_SHAPECHANGED) || skillManager.CheckSkillShapeChanged())
        {
            return;
        }
        if (!doingAttack)
        {
            modelControl.AttackSound();
            doingAttack = true;
            curComboTime = 0;
            attackTime = 0;
            isComboAttack = false;
            isComboFlag = false;
            isPlayCombo = false;
            if (CharacterIndex == 1 || CharacterIndex == 3)
            {
                isPlayAttack1 = true;
            }
            else
            {
                isPlayAttack1 = Random.Range(0, 2) == 0;
            }
            string name;
            if (isEnemyRoadTouchMode && modelControl.quickAttack1Name != null && !modelControl.quickAttack1Name.Equals(string.Empty) && quickAttack)
            {
                name = isPlayAttack1 ? modelControl.quickAttack1Name : modelControl.quickAttack2Name;

            }
            else
            {
                name = isPlayAttack1 ? modelControl.attack1Name : modelControl.attack2Name;
            }
            attackTotalTime = modelControl.ani[name].length;

            downLastTime = -1.0f;
            modelControl.StopPlay();
            GameObject prefab = isPlayAttack1 ? modelControl.GetParticleManager().leftAttack : modelControl.GetParticleManager().rightAttack;
            modelControl.PlayParticles(prefab, false);
        }
        else if (!isComboAttack && modelControl.attack2Name != null)
        {
            isComboAttack = true;
            isPlayCombo = true;
        }
    }

    /// <summary>
    /// apply the turn
    /// </summary>
    private void applyTurn()
    {
        if (m_gestureId == Gesture.left)
        {
            m_gestureId = Gesture.none;
            turnDirection = -1;
            turnDelayTime = 1;
        }
        else if (m_gestureId == Gesture.right)
        {
            m_gestureId = Gesture.none;
            turnDirection = 1;
            turnDelayTime = 1;
        }

        if (turnDelayTime > 0)
        {
            turnDelayTime -= Time.deltaTime;
        }
        else
        {
            turnDirection = 0;
        }
        if (turnDirection != 0 && turnType != TurnType.none)
        {
            // Still too far from the box: keep the request and try again next step.
            if (Vector3.Dot(turnTrans.position - tr.position, m_forwardDirection) > 10)
            {
                return;
            }
            SetForwardDirection(tr.right * turnDirection);
            turnDirection = 0;
            turnType = TurnType.none;
        }
    }

    /// <summary>
    /// apply the slide
    /// </summary>
    private void applyDown()
    {
        if (m_gestureId == Gesture.down && downLastTime < 0)
        {
            m_gestureId = Gesture.none;
            if (!skillManager.CheckSkillNotChangeAnimation() && !skillManager.CheckSkillShapeChanged())
            {
                downLastTime = modelControl.ani[modelControl.slipeName].length;
                modelControl.playSlide();
            }
        }
    }
   
    /// <summary>
    /// handle the animation of player
    /// </summary>
    private void applyAnimation()
    {
        // forest boss level
        if (smoothfollow.self.isForestBoss)
        {
            if (doingAttack)
            {
                if (isPlayAttack1)
                {
                    modelControl.PlayAttack1();
                }
                else
                {
                    modelControl.PlayAttack2();
                }
            }
            // In forest boss mode the character stands instead of running whenever nothing else
            // plays.
            if (!modelControl.ani.isPlaying || modelControl.ani.IsPlaying(modelControl.runName[modelControl.RunIndex]))
            {
                modelControl.StopParticles();
                modelControl.ani.Play("stand");
            }


            return;
        }

        if (downLastTime > 0)
        {
            downLastTime -= Time.deltaTime;
        }
        else if (doingAttack)
        {
            if (isEnemyRoadTouchMode && modelControl.quickAttack1Name != null && !modelControl.quickAttack1Name.Equals(string.Empty) && quickAttack)
            {
                if (isPlayAttack1)
                {
                    modelControl.PlayQuickAttack1();
                }
                else
                {
                    modelControl.PlayQuickAttack2();
                }
            }
            else
            {
                if (isPlayAttack1)
                {
                    modelControl.PlayAttack1();
                }
                else
                {
                    modelControl.PlayAttack2();
                }
            }
        }
        else if (doingJump)
        {
            if (skillManager.CheckSkillNotChangeAnimation())
            {
                skillManager.PlaySkillAnimation();
            }
            else
            {
                modelControl.playJump();
            }
        }
        else if (skillManager.CheckSkillNotChangeAnimation())
        {
            skillManager.PlaySkillAnimation();
        }
        else if (!playerShift.showAnimation || CharacterIndex == 1 || CharacterIndex == 3)
        {
            // avoiding play random action while playing shift atction
            if (!playerShift.showRandomAction)
            {
                modelControl.playRun();
            }
        }
     
    }
    #endregion

    /// <summary>
    /// Only in normal state. Forward progress is the step displacement projected on facing. Three
    /// steps in a row below 0.1 kill the player as a wall hit. Otherwise distance grows by 5% of
    /// progress, for example 0.3 units adds 0.015.
    /// </summary>
    private void calcMotion()
    {
        if (m_playerState != PlayerState.normal)
        {
            return;
        }
        Vector3 deltaPos = tr.position - preLocation;
        preLocation = tr.position;
        float movingDistance = Vector3.Dot(tr.forward, deltaPos);
        if (canHit && movingDistance < 0.1f)
        {
            cantMoveCount++;
            if (cantMoveCount >= 3)
            {
                Dead(true);
                cantMoveCount = 0;
            }
        }
        else
        {
            attribute.CurDistance += movingDistance * 0.05f;
            cantMoveCount = 0;
        }
    }

    #region Player Logic
    /// <summary>
    /// player is dead because of fall seriously
    /// </summary>
    public void FallDead()
    {
        modelControl.FallSound();     // play a fall sound
    }
    /// <summary>
    /// player have hurt
    /// </summary>
    /// <param name="lostBlood"></param>
    public void OnHurt(int lostBlood)
    {
        if (self.skillManager.CheckInvisible() || ItemsFactory.factory.IsItemInvisible() || self.modelControl.ShowHurtEffect())
        {
            return;
        }
        // in warrior supper skill
        if (skillManager.IsCharacterSkill(true) || isRestart)
        {
            return;
        }
        float oldHpRatio = (float)attribute.CurHp / (float)attribute.MaxHp;
        attribute.CurHp -= lostBlood;
        GameConfig.ShowRedScreenUI();
        if (attribute.CurHp <= 0)
        {
            attribute.CurHp = 0;
        }
        else
        {
            modelControl.HitWallSound();
            modelControl.SetPlayerHurt();

            // add task item someBody
            float newHpRatio = (float)attribute.CurHp / (float)attribute.MaxHp;
            if (oldHpRatio > 0.33 && newHpRatio <= 0.33)
            {
                UICurrencyType ct = UnityEngine.Random.Range(0, 2) == 0 ? UICurrencyType.SOMEBODIES_COUNT : UICurrencyType.SOMEONECRY_COUNT;
                LTUIInterface.instance.setToolsIndex(ct, 0);
            }
        }
        UIGameRun.instance.FlushAll();
    }

    /// <summary>
    /// Check the action of skill
    /// </summary>
    /// <returns></returns>
    public bool CheckSkillStop()
    {
        // navigation check
        if (autoNavigation && naviJumpHeight == 0)
        {
            return true;
        }
        if (!autoNavigation && controller.isGrounded)
        {
            return true;
        }
        return false;
    }

    #region Clothes
    /// <summary>
    /// change the clothes of player
    /// </summary>
    /// <param name="index"></param>
    public void ChangeClothes(int index)
    {
        modelControl.ChangeClothes(index);
    }
    #endregion

    #region Dead

    /// <summary>
    ///  is showing fail Dialog
    /// </summary>
    /// <returns></returns>
    public bool ShowFailDialog()
    {
        return isShowFail;
    }

    /// <summary>
    /// player dead
    /// </summary>
    public void Dead(bool _isHitWall)
    {
        if (m_playerState == PlayerState.dead)
        {
            return;
        }

        if (_isHitWall)
        {
            modelControl.HitWallSound();
        }
        else
        {
            modelControl.FallSound();
        }
		
        attribute.Armor = 0;
        LTUIManager.instance.GetPanel("GameRunPanel").SendMessage("FlushAll");

        m_playerState = PlayerState.dead;
        modelControl.StopParticles();
        modelControl.StopSkillSound();
        modelControl.ResetPlayerHurt();
        attribute.ComboCount = 0;

        // In touch mode the camera is moved to the head with zero shift, height and distance.
        if (isEnemyRoadTouchMode)
        {
            smoothfollow.self.SetCameraPosition(m_headTransform);
            smoothfollow.self.targetShift = 0;
            smoothfollow.self.targetHeight = 0;
            smoothfollow.self.targetDistance = 0;
        }

        StartCoroutine("ExecuteDeath", _isHitWall);
    }

    /// <summary>
    /// Waits one frame before disabling the controller, then waits for the ragdoll death clip.
    /// Afterwards it revives if road protection is on, or else shows the fail dialog.
    /// </summary>
    IEnumerator ExecuteDeath(bool _isHitWall)
    {
        // wait for the damage have given
        yield return 1;
		
        controller.enabled = false;
        // death animation
        AnimationState state = modelControl.EnableRagdoll(_isHitWall);

        yield return new WaitForSeconds(state.length);
        if (RoadManager.self.isPlayerProtect)
        {
            Revive();
        }
        else
        {
            isShowFail = true;
        }
    }

    /// <summary>
    /// revive
    /// </summary>
    public void Revive()
    {
        // 如果在表演坠落，则不用设置角色位置
        if (!smoothfollow.self.isBossAttack)
        {
            if (reviveTrans == null)
            {
                tr.position = initLocation;
                tr.rotation = initRotation;
            }
            else
            {
                tr.position = reviveTrans.position;
                tr.rotation = reviveTrans.rotation;
            }
        }
        
        safeTime = 2;
        RoadManager.self.ShowAllRoadsSafe();

        NaviReset();
        skillManager.Reset();
        m_forwardDirection = tr.forward;

        self.m_playerState = PlayerState.normal;
        ItemsFactory.factory.Reset();
        ItemsFactory.factory.SetItemValue(ItemType.ITEM_PROTECT, 2);


        isShowFail = false;
        controller.enabled = true;

        modelControl.DisableRagdoll();
        playerShift.showAnimation = false;
        roadIndex = 1;
        listener = null;
        naviShift = 0;
        // Maximum health is recomputed from the character and hero level before it refills.
        attribute.MaxHp = LTUIInterface.instance.getCurrentRoleMaxHp(self.CharacterIndex, LTUIInterface.instance.getHeroLevel(self.CharacterIndex));
        attribute.CurHp = attribute.MaxHp;

        self.ChangeClothes(0);

        UIGameRun.instance.FlushAll();
		
        if (isEnemyRoadTouchMode)
        {
            smoothfollow.self.SetCameraPosition(lookMapTransform);
        }
        
        MapManager.self.ResetAllEnemyOnPlayerRevive();
        smoothfollow.self.ClearTarget();

        Scoll.isGameTouchClosed = false;

        TreeBoss.ClearEnemy();

    }
    #endregion

    /// <summary>
    /// judge the stauts of current mission
    /// </summary>
    public void checkMission()
    {
    }

    /// <summary>
    /// set gesture
    /// </summary>
    /// <param name="_gesture"></param>
    public void SetGestureId(Gesture _gesture)
    {
        if (m_playerState == PlayerState.dead || m_playerState == PlayerState.pause)
        {
            return;
        }
        m_gestureId = _gesture;
    }

    /// <summary>
    /// set chooseRoad
    /// </summary>
    /// <param name="_choose"></param>
    public void SetChooseRoad(ChooseRoad _choose)
    {
        if (m_playerState == PlayerState.dead || m_playerState == PlayerState.pause)
        {
            return;
        }
        m_chooseRoad = _choose;
    }

    /// <summary>
    /// set forward directive
    /// </summary>
    /// <param name="forward"></param>
    public void SetForwardDirection(Vector3 forward)
    {
        m_forwardDirection = forward;
    }

    /// <summary>
    /// get the directive of player forward
    /// </summary>
    /// <returns></returns>
    public Vector3 GetForwardDirection()
    {
        return m_forwardDirection;
    }

    /// <summary>
    /// if player is on the ground
    /// </summary>
    public bool isOnGround()
    {
        return controller.isGrounded;
    }
    #endregion

    #region Reset
    /// <summary>
    /// restart
    /// </summary>
    public void Restart()
    {
        isRestart = true;
        Time.timeScale = 1;
        if (backgroundSound.isPlaying)
        {
            backgroundSound.Stop();
        }
        InitPlayerLocation();
        if (startRoad.gameObject.activeSelf)
        {
            startRoad.gameObject.SetActive(false);
        }
        startRoad.gameObject.SetActive(true);

        smoothfollow.self.Reset();

        if (LTUIManager.instance != null)
        {
            LTUIManager.instance.HidePanel("GameRunPanel", false);
        }
        Init();

        LTUIInterface.instance.setEnemyDiedAddValue(-100);
    }

    /// <summary>
    /// Initalization
    /// </summary>
    public void Init()
    {
        naviShift = 0;

        canHit = false;
        autoNavigation = false;
        naviJumpHeight = 0;
        
        quickSpeed = 0;
        doingAttack = false;
        if (farAttack != null)
        {
            farAttack.hasCreated = false;
        }
        modelControl.StopParticles();
        skillManager.Reset();

        ChangeClothes(0);

        curLevel = 1;
        speedFactor = 1.0f;

        roadIndex = 1;
        enmeyLevel = 0;
        listener = null;
        playerShift.showAnimation = false;
        playerShift.showRandomAction = false;
        curShiftDistance = 0;
        accelerationLastTime = -1.0f;
        doingJumpTime = -1.0f;
        downLastTime = -1.0f;
        turnDirection = 0;
        turnType = TurnType.none;
        m_gestureId = Gesture.none;

        reviveTrans = null;
        SetForwardDirection(tr.forward);

        turnDirection = 0;
        turnType = TurnType.none;

        m_playerState = PlayerState.pause;

        controller.enabled = true;
        modelControl.DisableRagdoll();
        modelControl.ResetPlayerHurt();
        modelControl.GetParticleManager().StopWeapon();

        isShowFail = false;
        isFogMode = false;
        RenderSettings.fog = false;

        stopRunInBossLevel = false;

        SuperSkill.self.Reset();

        // Includes inactive children. The distances measured next are what NaviRun uses to place
        // each locker.
        skillLocked = transform.GetComponentsInChildren<SkillLocked>(true);
        if (skillLocked != null)
        {
            skillDistance = new float[skillLocked.Length];
            for (int i = 0; i < skillLocked.Length; i++)
            {
                skillDistance[i] = Vector3.Distance(transform.position, skillLocked[i].transform.position);
            }
        }

        // Chooses the run clip variant for this run.
        modelControl.RunIndex = Random.Range(0, modelControl.runName.Length);

        if (hitPoint != null)
        {
            hitPoint.ClearAllParticles();
        }
        if (bossStone != null)
        {
            ObjectPool.self.addObject(bossStone);
            bossStone = null;
        }
        runAccelerate = 0;
        ItemsFactory.factory.Reset();
        ChangeTouchMode(false);
        curTimeScale = 1;
        hasFlyEnemy = false;
        hasFlyEnemyStart = false;
        ReverseEnemy.levelIndex = 0;
        StoneBoss.stoneBossLevelIndex = 0;
        if (LTUIInterface.instance.operateEffectionObj() != null)
        {
            LTUIInterface.instance.operateEffectionObj().SetActive(false);
        }
        tutorialManager.Reset();
        BossManager.self.Reset();
        storyManager.Reset();
        accelerateEffect.SetActive(false);
        // reset common tutorial
		LTUIInterface.instance.setWarning(false);
        LTUIInterface.instance.setReadyAttack(false);
		EnemyManager.isFirstJumpEnemyTutorial = false;
        Scoll.isGameTouchClosed = false;
        pickEffect.SetActive(false);
        safeTime = 0;
        taskManager.Reset();
        StopCoroutine("ExecuteDeath");
        StopCoroutine("ShowYiJiBiSha");
    }

    /// <summary>
    /// Initalize Player Location
    /// </summary>
    public void InitPlayerLocation()
    {
        tr.position = initLocation;
        tr.rotation = initRotation;
        preLocation = tr.position;
    }

    /// <summary>
    /// Set model
    /// </summary>
    /// <param name="index"></param>
    public void SetModel(int index)
    {
        if (curRoleTrans != null)
        {
            curRoleTrans.parent = StartManager.self.otherTrans;
            curRoleTrans.localScale = Vector3.one;
            curRoleTrans.gameObject.SetActive(false);
        }
        curRoleTrans = rolesTrans[index];
        curRoleTrans.position = tr.position;
        curRoleTrans.rotation = tr.rotation;
        curRoleTrans.localScale = Vector3.one;
        curRoleTrans.parent = tr;
        curRoleTrans.gameObject.SetActive(true);

        modelControl = curRoleTrans.GetComponent<ModelControl>();
        modelControl.Initalization();

        farAttack = curRoleTrans.GetComponentInChildren<FarAttack>();
        hitPoint = curRoleTrans.GetComponentInChildren<HitPointEffect>();

        skillManager.SetPlayer(this);

        ChangeClothes(0);

        Init();
    }
    #endregion

    #region Game Logic


    /// <summary>
    /// change touchMode or Normal mode
    /// </summary>
    /// <param name="flag">Flag.</param>
    public void ChangeTouchMode(bool flag)
    {
        isEnemyRoadTouchMode = flag;
    }

    /// <summary>
    /// 获取某个英雄装备的ID现在对应的数据
    /// </summary>
    /// <returns>The current hero equp info.</returns>
    /// <param name="roleID">Role I.</param>
    /// <param name="equipID">Equip I.</param>
    public UIEquipConstruct getCurrentEquipData(int roleID, int equipID)
    {
        for (int i = 0; i < UIReadData.instance.equip_cons.Length; i++)
        {
            if (UIReadData.instance.equip_cons[i].heroID == roleID + 1 && UIReadData.instance.equip_cons[i].EquipID == equipID + 1)
            {
                return UIReadData.instance.equip_cons[i];
            }
        }
        return null;
    }
    #endregion

    #region Player State
    /// <summary>
    /// Which wall the player leans on. applyShift reads it, and NormalRun resets it to none after
    /// each move.
    /// </summary>
    public enum LeanWall
    {
        none = 0,
        left = 1,
        right = 2
    }

    /// <summary>
    /// Allowed turn at the current turn box, set from the box name. none means no pending turn.
    /// </summary>
    public enum TurnType
    {
        none = 0,
        left = 1,
        right = 2,
        both = 3,
        turned = 4
    }
    #endregion
}
