// Part of the plain stand-in for the Unity engine: a blank clip that keeps its name, length, wrap mode and events.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
		AnimationEvent[] clipEvents = new AnimationEvent[0];

		public AnimationClip()
		{
			length = 1f;
		}

		// Seconds. A placeholder clip lasts one second.
		public float length { get; set; }

		public WrapMode wrapMode { get; set; }

		public AnimationEvent[] events
		{
			get { return (AnimationEvent[])clipEvents.Clone(); }
			set { clipEvents = value == null ? new AnimationEvent[0] : (AnimationEvent[])value.Clone(); }
		}

		internal AnimationEvent[] eventList { get { return clipEvents; } }
	}
}
