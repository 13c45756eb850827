// Part of the plain stand-in for the Unity engine: one finger on the screen, as the host hands it to Input.SetTouches.
namespace UnityEngine
{
	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.phase = phase;
		}

		public int fingerId { get; set; }
		// In screen pixels, (0,0) at the bottom left.
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
}
