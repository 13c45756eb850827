// Part of the plain stand-in for the Unity engine: legacy animation that keeps time for its clips and sends their events; nothing moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour, IEnumerable
	{
		// ---- saved with the object (what a view sets) ----

		// The default clip: Play() and playAutomatically play it.
		public AnimationClip clip;
		// Every clip the component holds, one state each, found by the clip's name.
		public AnimationClip[] clips = new AnimationClip[0];
		// Play the default clip when the object comes alive or is switched on again.
		public bool playAutomatically = true;
		[SerializeField] WrapMode m_WrapMode = WrapMode.Default;

		// ---- at run time ----

		[NonSerialized] List<AnimationState> states;
		[NonSerialized] Dictionary<string, AnimationState> byName;
		[NonSerialized] List<string> queue;
		[NonSerialized] bool touched;

		// The wrap mode of the states whose own mode is Default. Setting it sets every state's, as in Unity.
		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set
			{
				m_WrapMode = value;
				foreach (AnimationState s in States()) s.wrapMode = value;
			}
		}

		// The state of the clip of that name. A name with no clip gets a blank one-second clip, made
		// now, so the scripts go on where art is missing.
		public AnimationState this[string name] { get { return State(name); } }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States()) if (s.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			Sync();
			return name != null && byName.TryGetValue(name, out s) && s.enabled;
		}

		// Plays the default clip; false when there is none.
		public bool Play()
		{
			if (clip == null) return false;
			return Play(clip.name);
		}

		// Plays that clip and stops all others. A clip already playing goes on without rewinding.
		public bool Play(string animation)
		{
			touched = true;
			if (animation == null) return false;
			if (queue != null) queue.Clear();
			Begin(State(animation));
			return true;
		}

		// The stand-in does not blend: a cross-fade switches at once, as Play does.
		public void CrossFade(string animation) { Play(animation); }

		// Plays that clip once all that plays now has stopped; at once if nothing plays.
		public AnimationState PlayQueued(string animation)
		{
			touched = true;
			AnimationState s = State(animation);
			if (!isPlaying) { Begin(s); return s; }
			if (queue == null) queue = new List<string>();
			queue.Add(animation);
			return s;
		}

		// Stops and rewinds every clip, and forgets the queued ones.
		public void Stop()
		{
			touched = true;
			if (queue != null) queue.Clear();
			foreach (AnimationState s in States()) Halt(s);
		}

		// foreach (AnimationState state in animation): every state, playing or not.
		public IEnumerator GetEnumerator() { return States().GetEnumerator(); }

		// ---- the frame loop ----

		protected internal override void EngineUpdate()
		{
			bool firstFrame;
			bool backOn = BackOn(out firstFrame);
			// Unity plays the default clip when the component comes alive or is switched on, unless a
			// script played or stopped something itself meanwhile.
			if ((firstFrame || backOn) && playAutomatically && clip != null && !touched)
			{
				if (backOn) Stop();
				Play();
			}
			touched = false;
			Advance(Time.deltaTime);
		}

		void Advance(float deltaTime)
		{
			foreach (AnimationState s in States())
			{
				if (!s.enabled) continue;
				AdvanceState(s, deltaTime);
				if (destroyed || !gameObject.activeInHierarchy) return;
			}
			// A queued clip starts once nothing else plays.
			if (queue != null && queue.Count > 0 && !isPlaying)
			{
				string next = queue[0];
				queue.RemoveAt(0);
				Begin(State(next));
			}
		}

		// Moves one state on; true when it came to its end (its start, played backward) and stopped. Loop and PingPong clips
		// play on and send no events: the game's one clip event is on a clip played forward, once.
		bool AdvanceState(AnimationState s, float deltaTime)
		{
			float from = s.time;
			float to = from + deltaTime * s.speed;
			if (to == from) return false;
			bool includeFrom = s.fresh;
			s.fresh = false;
			int id = s.playId;
			WrapMode mode = Mode(s);
			s.time = to;
			if (mode == WrapMode.Loop || mode == WrapMode.PingPong) return false;

			bool ends = s.speed > 0f ? to >= s.length : to <= 0f;
			if (ends) s.time = to = s.speed > 0f ? s.length : 0f;
			FireEvents(s, id, from, to, includeFrom);
			if (!ends || mode == WrapMode.ClampForever || s.playId != id) return false;
			Halt(s);
			return true;
		}

		// Sends, in time order, the events whose time a forward play passed between from and to (to included): each calls
		// its method, with no parameter, on the GameObject's scripts.
		void FireEvents(AnimationState s, int id, float from, float to, bool includeFrom)
		{
			List<AnimationEvent> due = new List<AnimationEvent>(Array.FindAll(s.clip.eventList,
				e => (e.time > from || (includeFrom && e.time == from)) && e.time <= to));
			due.Sort((a, b) => a.time.CompareTo(b.time));
			foreach (AnimationEvent e in due)
			{
				gameObject.SendMessage(e.functionName, SendMessageOptions.RequireReceiver);
				if (destroyed || !gameObject.activeInHierarchy || !s.enabled || s.playId != id) return;
			}
		}

		// ---- states ----

		WrapMode Mode(AnimationState s)
		{
			if (s.wrapMode != WrapMode.Default) return s.wrapMode;
			if (m_WrapMode != WrapMode.Default) return m_WrapMode;
			return WrapMode.Once;
		}

		void Begin(AnimationState s)
		{
			foreach (AnimationState other in States())
				if (other != s) Halt(other);
			if (s.enabled) return;
			s.enabled = true;
			s.fresh = true;
			s.playId++;
		}

		static void Halt(AnimationState s)
		{
			if (s.enabled) s.playId++;
			s.enabled = false;
			s.fresh = false;
			s.time = 0f;
		}

		AnimationState State(string name)
		{
			Sync();
			AnimationState s;
			if (byName.TryGetValue(name, out s)) return s;
			AnimationClip blank = new AnimationClip();
			blank.name = name;
			return Add(blank);
		}

		List<AnimationState> States()
		{
			Sync();
			return new List<AnimationState>(states);
		}

		// Makes a state for each clip in clips and clip that has none yet (the view sets them after construction).
		void Sync()
		{
			if (states == null)
			{
				states = new List<AnimationState>();
				byName = new Dictionary<string, AnimationState>();
			}
			if (clips != null)
				foreach (AnimationClip c in clips)
					if (c != null && !byName.ContainsKey(c.name)) Add(c);
			if (clip != null && !byName.ContainsKey(clip.name)) Add(clip);
		}

		AnimationState Add(AnimationClip c)
		{
			AnimationState s = new AnimationState(c);
			if (s.wrapMode == WrapMode.Default) s.wrapMode = m_WrapMode;
			states.Add(s);
			byName[s.name] = s;
			return s;
		}
	}
}
