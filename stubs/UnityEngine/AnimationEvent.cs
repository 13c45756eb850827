// Part of the plain stand-in for the Unity engine: a message a clip sends to its GameObject when its play passes a time.
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		// Seconds from the start of the clip.
		public float time { get; set; }
		// The method called, with no parameter, on the GameObject's scripts, as by SendMessage.
		public string functionName { get; set; }
	}
}
