/*
 * Drives a flying enemy through a climb, an optional hurt pause and a fall, with one Logic call
 * per frame. The state is an integer, and SetState's entry step starts each state's animation and
 * sets its timer. The climb and fall write the position as an offset from initPosition along the
 * enemy's up axis. Every moving state also shifts both the position and initPosition backwards
 * while the player runs. Reset must run before OnStart on each reuse, because the fall and hurt
 * timers are cleared only there.
 */
using UnityEngine;

public class EnemyFlyNormal
{
	public EnemyFlyNormal(EnemyManager manager)
	{
		this.manager = manager;
	}

	public void Reset()
	{
		this.curState = STATE_NONE;
		this.canAttack = false;
		this.curflyHurtTime = 0f;
		this.fallTime = 0f;
	}

	public void OnStart()
	{
		if (this.manager.enemy.CompareTag("yelang"))
		{
			this.manager.enemy.model.transform.localPosition = Vector3.zero;
		}
		this.SetState(STATE_UP);
		// Captured after SetState(STATE_UP) so the climb starts from the current local position; the
		// backward scroll keeps moving this base point.
		this.initPosition = this.manager.enemy.transform.localPosition;
	}

	public void OnHurt()
	{
		this.SetState(STATE_HURT);
	}

	public bool CheckEnemyCanAttack()
	{
		return this.canAttack;
	}

	/// <summary>
	/// Enters a state once, setting time and totalTime for the timed states; for FALL it records
	/// the duration and the drop height, but fallTime is zeroed only in Reset.
	/// </summary>
	private void SetState(int newState)
	{
		this.curState = newState;
		if (this.curState == STATE_UP)
		{
			this.manager.PlayAnimation(this.manager.enemy.flyUpName);
			this.time = 0f;
			// Divides the clip length by its playback speed to get the real climb duration, so a 2
			// s clip at speed 2 climbs in 1 s.
			this.totalTime = this.manager.GetAnimationTime(this.manager.enemy.flyUpName) / this.manager.enemy.animation[this.manager.enemy.flyUpName].speed;
			this.manager.enemy.warnEffect.SetActive(false);
			if (this.manager.enemy.blood != null)
			{
				this.manager.enemy.blood.gameObject.SetActive(false);
			}
		}
		else if (this.curState == STATE_STAY)
		{
			this.canAttack = true;
			this.manager.PlayAnimation(this.manager.enemy.flyStayName);
			this.time = 0f;
			// The hover lasts the clip length plus startStayTime, and this is the only state that
			// sets canAttack to true.
			this.totalTime = this.manager.GetAnimationTime(this.manager.enemy.flyStayName) + this.manager.enemy.startStayTime;
		}
		else if (this.curState == STATE_HURT)
		{
			// Hurt can interrupt the climb; from here on the position is no longer rebuilt from
			// initPosition, so the enemy holds its reached height apart from the backward scroll.
			this.manager.StopAnimation();
			this.manager.PlayAnimation(this.manager.enemy.flyHurtName);
			this.time = 0f;
			this.totalTime = this.manager.GetAnimationTime(this.manager.enemy.flyHurtName);
		}
		else if (this.curState == STATE_FALL)
		{
			this.manager.PlayAnimation(this.manager.enemy.fallName);
			this.totalFallTime = this.manager.GetAnimationTime(this.manager.enemy.fallName) / this.manager.enemy.animation[this.manager.enemy.fallName].speed;
			// Falls from the height reached, below flyHeight if hurt before the climb ended.
			this.fallHeight = Vector3.Dot(this.manager.enemy.transform.localPosition - this.initPosition, this.manager.enemy.transform.up);
		}
		else if (this.curState == STATE_DEAD)
		{
			this.canAttack = false;
			this.manager.PlayDead(false, true);
		}
	}

	/// <summary>
	/// Advances the current state by one frame; returns false in NONE and DEAD, and true while
	/// flying.
	/// </summary>
	public bool Logic()
	{
		if (this.curState == STATE_UP)
		{
			this.ApplyFlyUp();
		}
		else if (this.curState == STATE_STAY)
		{
			this.ApplyFlyStay();
		}
		else if (this.curState == STATE_HURT)
		{
			this.ApplyFlyHurt();
		}
		else
		{
			if (this.curState != STATE_FALL)
			{
				return false;
			}
			this.ApplyFall();
		}
		return true;
	}

	private void ApplyFlyUp()
	{
		// Time is checked before and after adding the frame step, so the last step snaps exactly
		// to flyHeight and the following call switches to FALL.
		if (this.time < this.totalTime)
		{
			this.time += Time.deltaTime;
			float d;
			if (this.time < this.totalTime)
			{
				// With gravity -2h/T² and start speed 2h/T, the climb slows to rest exactly at
				// height h at time T; for example, h 4 and T 2 give start speed 4, gravity -2 and
				// d(1) = 4 - 1 = 3.
				d = this.GetStartSpeed(this.manager.enemy.flyHeight, this.totalTime) * this.time + this.GetGravity(this.manager.enemy.flyHeight, this.totalTime) * Mathf.Pow(this.time, 2f) / 2f;
			}
			else
			{
				d = this.manager.enemy.flyHeight;
			}
			this.manager.enemy.transform.localPosition = this.initPosition + this.manager.enemy.transform.up * d;
			if (Player.self.curSpeed > 0f)
			{
				// initPosition must shift along with the position, because the next frame rebuilds
				// the position from initPosition and would otherwise undo the scroll.
				this.manager.enemy.transform.localPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
				this.initPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
			}
		}
		else
		{
			this.SetState(STATE_FALL);
		}
	}

	private void ApplyFlyStay()
	{
		if (this.time < this.totalTime)
		{
			this.time += Time.deltaTime;
			if (Player.self.curSpeed > 0f)
			{
				this.manager.enemy.transform.localPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
				this.initPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
			}
		}
		else
		{
			this.SetState(STATE_FALL);
		}
	}

	private void ApplyFlyHurt()
	{
		if (this.time < this.totalTime)
		{
			this.time += Time.deltaTime;
			if (Player.self.curSpeed > 0f)
			{
				this.manager.enemy.transform.localPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
				this.initPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
			}
			this.curflyHurtTime += Time.deltaTime;
			// curflyHurtTime adds up across hurts until Reset, so repeated hits reach flyStayTime
			// sooner; reaching it ends attackability and starts the fall.
			if (this.curflyHurtTime >= this.manager.enemy.flyStayTime)
			{
				this.canAttack = false;
				this.SetState(STATE_FALL);
			}
		}
		else
		{
			this.SetState(STATE_FALL);
		}
	}

	/// <summary>
	/// Once fallTime reaches totalFallTime, the next call switches to DEAD, one frame after the
	/// landing position is written.
	/// </summary>
	private void ApplyFall()
	{
		if (this.fallTime < this.totalFallTime)
		{
			this.fallTime += Time.deltaTime;
			float d;
			if (this.fallTime < this.totalFallTime)
			{
				// Falls from rest with gravity sized to drop fallHeight in totalFallTime; example:
				// height 4, time 1 gives d(0.5) = -1, so the height is 3.
				d = this.GetGravity(this.fallHeight, this.totalFallTime) * Mathf.Pow(this.fallTime, 2f) / 2f;
			}
			else
			{
				// The final frame is clamped to -fallHeight so the enemy lands exactly at the base
				// height.
				d = -this.fallHeight;
			}
			this.manager.enemy.transform.localPosition = this.initPosition + this.manager.enemy.transform.up * (this.fallHeight + d);
			if (Player.self.curSpeed > 0f)
			{
				this.manager.enemy.transform.localPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
				this.initPosition += -this.manager.enemy.transform.forward * (Time.deltaTime * this.manager.enemy.backSpeed + Player.self.curSpeed);
			}
		}
		else
		{
			this.SetState(STATE_DEAD);
		}
	}

	/// <summary>
	/// This is the start speed that, under GetGravity's deceleration, covers the height in the
	/// given time and ends at zero speed: h/T + h/T = 2h/T.
	/// </summary>
	private float GetStartSpeed(float height, float time)
	{
		return height / time - this.GetGravity(height, time) * time / 2f;
	}

	/// <summary>
	/// Constant acceleration for covering height h in time T, ending at rest on the climb or
	/// starting from rest on the fall; time must be nonzero.
	/// </summary>
	private float GetGravity(float height, float time)
	{
		return -2f * height / Mathf.Pow(time, 2f);
	}

	private const int STATE_NONE = 0;

	private const int STATE_UP = 1;

	private const int STATE_STAY = 2;

	private const int STATE_HURT = 3;

	private const int STATE_FALL = 4;

	private const int STATE_DEAD = 5;

	private int curState;

	private float time;

	private float totalTime;

	private float fallTime;

	private float totalFallTime;

	private float fallHeight;

	private bool canAttack;

	private float curflyHurtTime;

	private EnemyManager manager;

	/// <summary>
	/// Base point for the climb and fall offsets; it is set in OnStart and moved by the backward
	/// scroll.
	/// </summary>
	private Vector3 initPosition;
}
