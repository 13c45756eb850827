// Part of the plain stand-in for the Unity engine: a sound player that keeps time for its clip; nothing is heard.
using System;

namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		// ---- saved with the object (what a view sets) ----

		public AudioClip clip;
		// Start over at the end of the clip instead of stopping.
		public bool loop;
		// Play the clip when the object comes alive or is switched on again, as Unity does by default.
		public bool playOnAwake = true;

		// ---- at run time ----

		[NonSerialized] bool playing;
		[NonSerialized] bool paused;
		[NonSerialized] float position;
		[NonSerialized] float lastClock;
		[NonSerialized] bool touched;

		// True from Play until the clip has run its length (never, when it loops), Stop or Pause.
		public bool isPlaying { get { return playing && !paused; } }

		// Starts the clip from its beginning, or goes on where Pause left it.
		public void Play()
		{
			touched = true;
			if (!enabled || !gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			if (clip == null) return;
			if (!(playing && paused)) position = 0f;
			playing = true;
			paused = false;
			lastClock = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			touched = true;
			playing = false;
			paused = false;
			position = 0f;
		}

		public void Pause()
		{
			touched = true;
			if (playing) paused = true;
		}

		// Sound runs on the unscaled clock, as in Unity: pausing the game's time does not pause it.
		protected internal override void EngineUpdate()
		{
			bool firstFrame;
			bool backOn = BackOn(out firstFrame);
			if (backOn && !touched) { playing = false; paused = false; position = 0f; }
			if ((firstFrame || backOn) && playOnAwake && clip != null && !touched) Play();
			touched = false;

			float now = Time.realtimeSinceStartup;
			float elapsed = now - lastClock;
			lastClock = now;
			if (!playing || paused) return;
			if (clip == null) { Stop(); return; }
			position += elapsed;
			if (position < clip.length) return;
			if (loop && clip.length > 0f) position %= clip.length;
			else Stop();
		}
	}
}
