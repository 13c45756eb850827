// Part of the plain stand-in for the Unity engine: a body that keeps the pushes it is given; nothing is simulated.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		// What the forces added so far would have made of its speed in one physics step each (mass 1).
		public Vector3 velocity = Vector3.zero;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}
	}
}
