// Part of the plain stand-in for the Unity engine: a character's upright capsule that moves as told; only a floor stops it.
using System;

namespace UnityEngine
{
	public class CharacterController : Collider
	{
		// ---- saved with the object (what a view sets) ----

		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		// Whether it stands on ground: true unless the host or a view says otherwise. The only ground is a
		// level floor at the height it last stood on, so a jump comes down where it went up.
		[SerializeField] bool m_IsGrounded = true;
		float floor;

		public bool isGrounded { get { return m_IsGrounded; } set { m_IsGrounded = value; } }

		// Moves the transform by the motion in world space; it leaves the ground going up and lands on the
		// floor coming down. A switched-off controller, or one on an inactive object, does not move.
		public CollisionFlags Move(Vector3 motion)
		{
			if (!enabled || !gameObject.activeInHierarchy) return CollisionFlags.None;
			Vector3 p = transform.position + motion;
			if (m_IsGrounded) floor = transform.position.y;
			m_IsGrounded = p.y <= floor;
			if (m_IsGrounded) p.y = floor;
			transform.position = p;
			return m_IsGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			float across = 2f * radius;
			s = new Vector3(across, Math.Max(height, across), across);
		}
	}
}
