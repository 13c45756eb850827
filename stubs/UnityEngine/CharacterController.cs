// Part of the plain stand-in for the Unity engine: a character's upright capsule that moves as told; nothing stops it.
using System;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		// ---- saved with the object (what a view sets) ----

		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		// Whether it stands on ground. There is no ground to find, so it is what was set: true unless the
		// host or a view says otherwise.
		[SerializeField] bool m_IsGrounded = true;

		public CharacterController() { }

		public bool isGrounded { get { return m_IsGrounded; } set { m_IsGrounded = value; } }

		// Moves the transform by the motion in world space and reports no contact. A switched-off
		// controller, or one on an inactive object, does not move.
		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
			transform.position = transform.position + motion;
			return CollisionFlags.None;
		}

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			float across = 2f * radius;
			s = new Vector3(across, Math.Max(height, across), across);
		}
	}
}
