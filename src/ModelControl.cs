/*
 * Drives one character model: its legacy Animation clips, sound effects, particle effects, hurt
 * flashing, death ragdoll and clothing sets, all on request from outside callers. Initalization
 * must run first, because it caches the ParticleManager and child renderers and sets clip speeds
 * and wrap modes. Each play method starts its clip only when that clip isn't already playing, so
 * callers can invoke it every frame without restarting the clip. The hurt effect is a flag plus a
 * timer, and the timer only advances when HurtLogic is called. Starting a sound depends on
 * LTUIInterface.instance.IsSoundOn, while stopping one does not.
 */
using UnityEngine;
using LitJson;

[RequireComponent(typeof(ParticleManager))] 
public class ModelControl : MonoBehaviour
{
    public string[] runName;	 
	public string[] jumpName;
    public string slipeName;
    public string skateName;
    public string idleName;
    public string headName;
    public string anryName;
    public string attack1Name;
    public string attack2Name;
    public string quickAttack1Name;
    public string quickAttack2Name;
    public string leftJumpName;
    public string rightJumpName;
    public string jumpAttackName;

	public string[] randomRunName;
    public SkillInfo[] characterSkill;

	public AudioSource hitWallSound;
	public AudioSource slideSound;
	public AudioSource fallSound;
    public AudioSource runSound;
	public AudioSource jumpSound;
	public AudioSource firstbloodSound;
	public AudioSource attackSound;
	public AudioSource skillSound;
	public AudioSource hitSound;

    public GameObject book;
    public GameObject ragdollPrefab;
    private GameObject  ragdoll;

	public GameObject visibleClothes;
	public GameObject invisibleClothes;
	
	public Animation ani;
    private ParticleManager particleManager;
    private ParticleSystem[] particles;

    /// <summary>
    /// These indices choose which entry of runName and jumpName playRun and playJump use. The
    /// setters don't range-check, so a bad index only throws on the next play call.
    /// </summary>
    private int runIndex = 0;
    private int jumpIndex = 0;

    /// <summary>
    /// Filled in Initalization with every Renderer under this object, and toggled as a group to
    /// make the hurt blink.
    /// </summary>
    private Renderer[] renderers;
    private bool showHurtEffect = false;
    private float hurtTime = 0;

    void Awake()
    {
    }

    /// <summary>
    /// ani[name] is null for a clip the Animation component doesn't hold, so every listed name must
    /// exist or setting wrapMode throws. SetAnimationSpeed runs here, so Player.self must already
    /// be set.
    /// </summary>
    public void Initalization()
    {
        particleManager = transform.GetComponent<ParticleManager>();

        SetAnimationSpeed();

        for (int i = 0; i < jumpName.Length; i++)
        {
            ani[jumpName[i]].wrapMode = WrapMode.PingPong;
        }
        for (int i = 0; i < runName.Length; i++)
        {
            ani[runName[i]].wrapMode = WrapMode.Loop;
        }
        // A skill with one clip loops that clip. A skill with several clips loops only the second
        // (index 1), and an empty clip list is skipped.
        for (int i = 0; i < characterSkill.Length; i++)
        {
            if (characterSkill[i].skillName.Length == 1)
            {
                ani[characterSkill[i].skillName[0]].wrapMode = WrapMode.Loop;
            }
            else if (characterSkill[i].skillName.Length > 1)
            {
                ani[characterSkill[i].skillName[1]].wrapMode = WrapMode.Loop;
            }
        }

        renderers = transform.GetComponentsInChildren<Renderer>();
    }

    /// <summary>
    /// The book object is shown only while the idle clip plays. When no book is assigned, nothing
    /// happens.
    /// </summary>
    void Update()
    {
        if (book == null)
        {
            return;
        }
        if (!ani.IsPlaying(idleName))
        {
            book.SetActive(false);
        }
        else
        {
            book.SetActive(true);
        }
    }

    /// <summary>
    /// Must be called once per frame because it accumulates Time.deltaTime. The blinking lasts 2
    /// seconds of accumulated time, then ResetPlayerHurt turns it off and restores visibility.
    /// </summary>
    public void HurtLogic()
    {
        if (showHurtEffect)
        {
            if(hurtTime < 2.0f)
            {
                GameObjectIsVisible(IsObjectVisible());
                hurtTime += Time.deltaTime;
            }
            else
            {
                ResetPlayerHurt();
            }
        }
    }

    public void GameObjectIsVisible(bool visible)
    {
        // Only renderers whose state differs are written.
        for(int i = 0; i < renderers.Length; i++)
        {
            if(renderers[i].enabled != visible)
            {
                renderers[i].enabled = visible;
            }
        }
    }

    public void ResetPlayerHurt()
    {
        if(showHurtEffect)
        {
            showHurtEffect = false;
            GameObjectIsVisible(true);
        }
    }

    /// <summary>
    /// Resetting first means a hit during an active effect restores visibility and restarts the
    /// timer at 0. After the reset the flag is false, so the branch below always runs.
    /// </summary>
    public void SetPlayerHurt()
    {
        ResetPlayerHurt();

        if(!showHurtEffect)
        {
            showHurtEffect = true;
            hurtTime = 0;
        }
    }

    public bool ShowHurtEffect()
    {
        return showHurtEffect;
    }

    bool IsObjectVisible()
    {
        // Splits hurtTime into 0.15-second slots and shows the model in odd slots. For example,
        // 0.10 gives slot 0 (hidden), 0.20 gives slot 1 (visible) and 0.32 gives slot 2 (hidden),
        // so the blink starts with the model hidden.
        return ((int)(hurtTime/0.15f) % 2 == 1);
    }

    public int RunIndex
    {
        set
        {
            runIndex = value;
        }
        get
        {
            return runIndex;
        }
    }

    public int JumpIndex
    {
        set
        {
            jumpIndex = value;
        }
        get
        {
            return jumpIndex;
        }
    }

    /// <summary>
    /// Only runName[0] is sped up, by Player.self.CharacterIndex: 0 gives 1.5, 2 gives 1.3 and 3
    /// gives 1.2. Any other index keeps the clip's own speed. The left and right jump speeds are
    /// set only when HasJumpShift returns true.
    /// </summary>
    public void SetAnimationSpeed()
    {
        if(Player.self.CharacterIndex == 0)
        {
            ani[runName[0]].speed = 1.5f;
        }
        else if(Player.self.CharacterIndex == 2)
        {
            ani[runName[0]].speed = 1.3f;

            if(HasJumpShift())
            {
                ani[leftJumpName].speed = 1.8f;
                ani[rightJumpName].speed = 1.8f;
            }
        }
        else if(Player.self.CharacterIndex == 3)
        {
            ani[runName[0]].speed = 1.2f;
        }
    }

    public ParticleManager GetParticleManager()
    {
        return particleManager;
    }

    /// <summary>
    /// The previous effect is stopped first, so only one particle set is tracked at a time. If the
    /// manager returns null, particles stays null and nothing plays.
    /// </summary>
    public void PlayParticles(GameObject effect, bool loop)
    {
        StopParticles();

        particles = particleManager.GetParticleSystems(effect);

        if (particles != null)
        {
            particleManager.Play(particles, loop);
        }
    }

    public void StopParticles()
    {
        if (particles != null)
        {
            particleManager.Stop(particles);
            particles = null;
        }
    }

    /// <summary>
    /// The run sound is started only when it is silent, so it keeps going across frames. playJump
    /// and playSlide stop it.
    /// </summary>
    public void playRun()
    {
        if (!ani.IsPlaying(runName[runIndex]))
        {
            ani.Play(runName[runIndex]);
        }
		
		if(LTUIInterface.instance.IsSoundOn)
		{
            if (!runSound.isPlaying)
            {
                runSound.Play();
            }
		}
    }
	
	/// <summary>
	/// The run sound is stopped even when sound is switched off, so it can't carry on into the
	/// jump.
	/// </summary>
	public void playJump()
	{
        if (!ani.IsPlaying(jumpName[jumpIndex]))
        {
            ani.Play(jumpName[jumpIndex]);
        }

        if (runSound.isPlaying)
        {
            runSound.Stop();
        }
    }

    public void playSlide()
    {
        if (!ani.IsPlaying(slipeName))
        {
            ani.Play(slipeName);
        }

        if (runSound.isPlaying)
        {
            runSound.Stop();
        }

		if(LTUIInterface.instance.IsSoundOn)
		{
            if (!slideSound.isPlaying)
            {
                slideSound.Play();
            }
		}
    }

    public void playSkate()
    {
        if (!ani.IsPlaying(skateName))
        {
            ani.Play(skateName);
        }
    }

    public void playIdle()
    {
        if (!ani.IsPlaying(idleName))
        {
            ani.Play(idleName);
        }
    }

    public void PlayHead()
    {
        if (!ani.IsPlaying(headName))
        {
            ani.Play(headName);
        }
    }

    public void PlayAngry()
    {
        if (!ani.IsPlaying(anryName))
        {
            ani.Play(anryName);
        }
    }

    public void PlayAttack1()
    {
        if (!ani.IsPlaying(attack1Name))
        {
            ani.Play(attack1Name);
        }
    }

    public void PlayAttack2()
    {
        if (!ani.IsPlaying(attack2Name))
        {
            ani.Play(attack2Name);
        }
    }

    public void PlayQuickAttack1()
    {
        if (!ani.IsPlaying(quickAttack1Name))
        {
            ani.Play(quickAttack1Name);
        }
    }

    public void PlayQuickAttack2()
    {
        if (!ani.IsPlaying(quickAttack2Name))
        {
            ani.Play(quickAttack2Name);
        }
    }

    public void PlayJumpAttack()
    {
        if (!ani.IsPlaying(jumpAttackName))
        {
            ani.Play(jumpAttackName);
        }
    }

    /// <summary>
    /// Returns the clip length in seconds so the caller can time the side move. Passing play as
    /// false only reads that length. Unlike the other play methods, this one restarts the clip on
    /// every call.
    /// </summary>
    public float PlayShift(bool isLeft, bool play)
    {
        string name = (isLeft ? leftJumpName : rightJumpName);

        if (play)
        {
            ani.Play(name);
        }

        return ani[name].length;
    }

    /// <summary>
    /// An aniIndex past the skill's clip list is ignored. skillIndex is not range-checked.
    /// </summary>
    public void PlaySkill(int skillIndex, int aniIndex)
    {
        if (characterSkill[skillIndex].skillName.Length > aniIndex && !ani.IsPlaying(characterSkill[skillIndex].skillName[aniIndex]))
        {
            ani.Play(characterSkill[skillIndex].skillName[aniIndex]);
        }
    }

    public void StopPlay()
    {
        ani.Stop();
    }

    public bool HasJumpShift() 
	{
		return false;
	}

	/// <summary>
	/// The hit-wall and fall sounds don't restart while already playing. The jump, first-blood,
	/// attack, hit and skill sounds restart on every call.
	/// </summary>
	public void HitWallSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    if (hitWallSound.isPlaying)
		    {
			    return;
		    }

		    hitWallSound.Play();
		}
    }

    public void JumpSound()
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    jumpSound.Play();
        }
	}

	public void FallSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    if (fallSound.isPlaying)
		    {
			    return;
		    }

		    fallSound.Play();
		}
    }
	
	public void FirstBloodSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    firstbloodSound.Play();
        }
	}
	
	public void AttackSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    attackSound.Play();
        }
	}

	public void HitSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    hitSound.Play();
        }
	}
	
	public void SkillSound() 
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
		    skillSound.Play();
        }
	}
	
	/// <summary>
	/// Stopping works even with sound switched off, and the method tolerates an unassigned
	/// skillSound.
	/// </summary>
	public void StopSkillSound()
	{
		if(skillSound != null)
		{
			if(skillSound.isPlaying)
			{
				skillSound.Stop();
			}
		}
	}

    /// <summary>
    /// Hides this model and spawns the ragdoll at the same position and rotation. The prefab must
    /// carry DeadMode and Animation components, while DeadCamera is optional and used only for wall
    /// deaths. Returns the death clip's AnimationState so the caller can read its length or
    /// progress.
    /// </summary>
    public AnimationState EnableRagdoll(bool _isHitWall)
    {
        gameObject.SetActive(false);
        ragdoll = GameObject.Instantiate(ragdollPrefab, transform.position, transform.rotation) as GameObject;

        if(_isHitWall)
        {
            DeadCamera camera = ragdoll.GetComponent<DeadCamera>();
            if(camera != null)
            {
                camera.SetCameraMove();
            }
        }

        DeadMode mode = ragdoll.GetComponent<DeadMode>();
        Animation anim = ragdoll.GetComponent<Animation>();

        string name = _isHitWall ? mode.hitWallDead : mode.fallDead;
        anim.Play(name);

        return anim[name];
    }

    /// <summary>
    /// The object is reactivated before playIdle so that the idle clip starts on an active object.
    /// The ragdoll reference is cleared so a second call does nothing extra.
    /// </summary>
    public void DisableRagdoll()
    {
        gameObject.SetActive(true);
        playIdle();

        if (ragdoll != null)
        {
            GameObject.Destroy(ragdoll);
            ragdoll = null;
        }
    }

	/// <summary>
	/// The index argument is ignored, so this always switches to the visible set.
	/// </summary>
	public void ChangeClothes(int index) 
	{
		VisibleClothes();
    }

	/// <summary>
	/// Either clothes object may be unassigned; each is switched only when present and not already
	/// in the wanted state.
	/// </summary>
	public void InvisibleClothes()
	{
		if(visibleClothes != null && visibleClothes.activeSelf)
		{
			visibleClothes.SetActive(false);
		}
		
		if(invisibleClothes != null && !invisibleClothes.activeSelf)
		{
			invisibleClothes.SetActive(true);
		}
    }

	public void VisibleClothes()
	{
		if(visibleClothes != null && !visibleClothes.activeSelf)
		{
			visibleClothes.SetActive(true);
		}
		
		if(invisibleClothes != null && invisibleClothes.activeSelf)
		{
			invisibleClothes.SetActive(false);
		}
    }
}
