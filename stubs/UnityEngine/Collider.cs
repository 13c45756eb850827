// Part of the plain stand-in for the Unity engine: a collider as a box in the world; Physics.Raycast tests against it.
// No contacts are simulated; overlaps with trigger colliders send OnTriggerEnter/Exit in the fixed step (TriggerPass).
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		// ---- saved with the object (what a view sets) ----

		[SerializeField] bool m_Enabled = true;
		public bool isTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// The world-space box around the collider: its local box carried through the transform's
		// position, rotation and scale.
		public Bounds bounds
		{
			get
			{
				Vector3 center, size;
				LocalBox(out center, out size);
				Transform t = transform;
				Bounds b = new Bounds(t.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3(
						center.x + ((i & 1) == 0 ? -0.5f : 0.5f) * size.x,
						center.y + ((i & 2) == 0 ? -0.5f : 0.5f) * size.y,
						center.z + ((i & 4) == 0 ? -0.5f : 0.5f) * size.z);
					b.Encapsulate(t.TransformPoint(corner));
				}
				return b;
			}
		}

		// The collider's box in its own space; a bare collider is the unit cube.
		internal virtual void LocalBox(out Vector3 center, out Vector3 size)
		{
			center = Vector3.zero;
			size = Vector3.one;
		}

		// Where a ray enters the world box: its distance and the face's outward normal. False if the ray
		// misses or starts inside (as in Unity, a ray does not hit a collider from within).
		internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
			Bounds b = bounds;
			Vector3 o = ray.origin, d = ray.direction.normalized, min = b.min, max = b.max;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int nearAxis = -1;
			for (int axis = 0; axis < 3; axis++)
			{
				float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
				float da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
				float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
				float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
				if (Math.Abs(da) < 1e-9f)
				{
					if (oa < lo || oa > hi) return false;
					continue;
				}
				float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
				if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
				if (t1 > near) { near = t1; nearAxis = axis; }
				if (t2 < far) far = t2;
				if (near > far) return false;
			}
			if (nearAxis < 0 || near < 0f) return false;
			distance = near;
			float sign = (nearAxis == 0 ? d.x : nearAxis == 1 ? d.y : d.z) > 0f ? -1f : 1f;
			normal = nearAxis == 0 ? new Vector3(sign, 0f, 0f) : nearAxis == 1 ? new Vector3(0f, sign, 0f) : new Vector3(0f, 0f, sign);
			return true;
		}
	}
}
