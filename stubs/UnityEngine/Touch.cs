// Part of the plain stand-in for the Unity engine: one finger on the screen, as Input would report it (the host sets them).
namespace UnityEngine
{
	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }

		// In screen pixels, (0,0) at the bottom left.
		public Vector2 position { get; }
		public TouchPhase phase { get; }
	}
}
