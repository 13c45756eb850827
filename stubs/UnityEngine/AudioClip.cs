// Part of the plain stand-in for the Unity engine: a blank sound that keeps its name and length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public AudioClip()
		{
			length = 1f;
		}

		// Seconds. A placeholder sound lasts one second.
		public float length { get; set; }
	}
}
