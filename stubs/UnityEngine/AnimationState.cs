// Part of the plain stand-in for the Unity engine: the play of one clip on an Animation: its time, speed and wrap mode.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		float stateTime;

		internal AnimationState(AnimationClip clip)
		{
			this.clip = clip;
			name = clip.name;
			speed = 1f;
			wrapMode = clip.wrapMode;
		}

		// Raised each time the state is started or stopped, so a play in progress can tell it was cut.
		internal int playId;
		// True from Play until the time first moves: an event at the very start time fires too.
		internal bool fresh;

		public AnimationClip clip { get; private set; }
		public string name { get; set; }

		// Whether it plays: Play turns it on, Stop and the end of a Once clip turn it off.
		public bool enabled { get; set; }

		// 1 plays forward at normal pace, 0 holds, a negative speed plays backward.
		public float speed { get; set; }

		// Seconds; for Loop and PingPong it keeps growing past the length, as in Unity.
		public float time
		{
			get { return stateTime; }
			set { stateTime = value; }
		}

		public float normalizedTime
		{
			get { return length > 0f ? stateTime / length : 0f; }
			set { time = value * length; }
		}

		public float length { get { return clip.length; } }

		public WrapMode wrapMode { get; set; }
	}
}
