// Part of the plain stand-in for the Unity engine: a capsule collider, taken as the box around the capsule.
using System;

namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		// The axis the capsule lies along: 0 x, 1 y, 2 z.
		public int direction = 1;

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			float across = 2f * radius, along = Math.Max(height, across);
			s = new Vector3(direction == 0 ? along : across, direction == 1 ? along : across, direction == 2 ? along : across);
		}
	}
}
