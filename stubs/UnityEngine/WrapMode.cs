// Part of the plain stand-in for the Unity engine: what an animation does at the end of its clip, with Unity's numbers.
namespace UnityEngine
{
	public enum WrapMode
	{
		// Take the mode from higher up (the clip, then the Animation); Once if none says.
		Default = 0,
		// Stop and rewind at the end.
		Once = 1,
		Loop = 2,
		// Forward, then backward, and again.
		PingPong = 4,
		// Stay on the last frame, still playing.
		ClampForever = 8,
	}
}
