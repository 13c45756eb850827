// Part of the plain stand-in for the Unity engine: a message a clip sends to its GameObject when its play passes a time.
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public AnimationEvent()
		{
			functionName = "";
			stringParameter = "";
		}

		// Seconds from the start of the clip.
		public float time { get; set; }
		// The method called on the GameObject's scripts, as by SendMessage.
		public string functionName { get; set; }
		// The one of these that the receiving method takes is passed to it.
		public string stringParameter { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
	}
}
