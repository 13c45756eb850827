// Part of the plain stand-in for the Unity engine: a particle effect that keeps time for its play; no particle is made.
using System;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		// ---- saved with the object (what a view sets) ----

		[SerializeField] float m_Duration = 5f;
		[SerializeField] bool m_Looping = true;
		// Play when the object comes alive or is switched on again, as Unity does by default.
		public bool playOnAwake = true;

		// ---- at run time ----

		[NonSerialized] bool playing;
		[NonSerialized] float elapsed;
		[NonSerialized] bool touched;

		// Seconds one cycle of the effect lasts. Read-only in Unity; settable here so a view can give it.
		public float duration { get { return m_Duration; } set { m_Duration = value; } }

		public bool loop { get { return m_Looping; } set { m_Looping = value; } }

		// True from Play until Stop, or until the duration has passed when it does not loop.
		public bool isPlaying { get { return playing; } }

		// As in Unity, Play, Stop and Clear act on the child systems too.
		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren))
			{
				p.touched = true;
				if (p.playing) continue;
				p.playing = true;
				p.elapsed = 0f;
			}
		}

		public void Stop() { Stop(true); }

		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in Family(withChildren))
			{
				p.touched = true;
				p.playing = false;
				p.elapsed = 0f;
			}
		}

		// Takes away the particles alive now; there are none to take, so it changes nothing here.
		public void Clear() { Clear(true); }

		public void Clear(bool withChildren) { }

		ParticleSystem[] Family(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
		}

		protected internal override void EngineUpdate()
		{
			bool firstFrame;
			bool backOn = BackOn(out firstFrame);
			if (backOn && !touched) playing = false;
			if ((firstFrame || backOn) && playOnAwake && !touched && !playing) { playing = true; elapsed = 0f; }
			touched = false;
			if (!playing) return;
			elapsed += Time.deltaTime;
			if (!m_Looping && elapsed >= m_Duration) playing = false;
		}
	}
}
