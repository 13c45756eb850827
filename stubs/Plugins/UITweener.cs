// A small stand-in for NGUI's UITweener, written from the game's callers: the clock, direction, style and end callbacks that every tween shares.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, PingPong }

	public Style style = Style.Once;
	// As in NGUI, tweens run on real time by default, so UI still moves while Time.timeScale is 0 (the pause panel).
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;

	// Called when a Once tween ends: each delegate here (the scene's wiring, kept by Begin), then
	// eventReceiver.SendMessage(callWhenFinished, this) (the callers' wiring, cleared by Begin).
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public GameObject eventReceiver;
	public string callWhenFinished;

	bool mStarted;
	bool mForward = true;
	float mFactor;
	float mDelayLeft;
	float mLastReal;

	void OnEnable() { mLastReal = Time.realtimeSinceStartup; }

	void OnDisable() { mStarted = false; }

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = ignoreTimeScale ? now - mLastReal : Time.deltaTime;
		mLastReal = now;
		Advance(delta > 0f ? delta : 0f);
	}

	void Advance(float delta)
	{
		if (!mStarted) { mStarted = true; mDelayLeft = delay; }
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		if (duration > 0f) mFactor += (mForward ? delta : -delta) / duration;
		else if (style == Style.Once) mFactor = mForward ? 1f : 0f;

		if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 1f - (mFactor - Mathf.Floor(mFactor)); mForward = !mForward; }
			else if (mFactor < 0f) { mFactor = -mFactor; mFactor -= Mathf.Floor(mFactor); mForward = !mForward; }
		}
		else if (mForward ? mFactor >= 1f : mFactor <= 0f)
		{
			mFactor = mForward ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;
			Finish();
			return;
		}
		Sample(mFactor, false);
	}

	void Finish()
	{
		GameObject receiver = eventReceiver;
		string method = callWhenFinished;
		if (onFinished != null && onFinished.Count > 0) EventDelegate.Execute(new List<EventDelegate>(onFinished));
		if (receiver != null && !string.IsNullOrEmpty(method))
			receiver.SendMessage(method, this, SendMessageOptions.DontRequireReceiver);
	}

	// Applies the value at factor (0 = from, 1 = to), linearly.
	public void Sample(float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play() { Play(true); }

	// Enables the tween in that direction from where it is now and applies its current value at once; one already at its
	// end in that direction finishes here, callbacks included, as NGUI's does.
	public void Play(bool forward)
	{
		mForward = forward;
		enabled = true;
		Advance(0f);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	// Back to the beginning of the direction it last played in (from after forward, to after reverse), applied at once;
	// the delay counts again from the next Play or frame.
	public void Reset()
	{
		mStarted = false;
		mFactor = mForward ? 0f : 1f;
		Sample(mFactor, false);
	}

	// Gets or adds T on go and sets it to play forward, once, from the start over duration, with the callers' receiver
	// cleared; the subclass's Begin sets from and to.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		UITweener t = comp;
		t.mStarted = false;
		t.mFactor = 0f;
		t.mForward = true;
		t.duration = duration;
		t.style = Style.Once;
		t.eventReceiver = null;
		t.callWhenFinished = null;
		t.enabled = true;
		return comp;
	}
}
