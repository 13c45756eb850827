// Part of the plain stand-in for the Unity engine: one finger on the screen, as Input would report it (the host sets none).
namespace UnityEngine
{
	public struct Touch
	{
		// In screen pixels, (0,0) at the bottom left.
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}
}
