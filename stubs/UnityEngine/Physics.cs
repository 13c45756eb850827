// Part of the plain stand-in for the Unity engine: rays against the boxes of the colliders in the scene; beside them only the trigger messages of the fixed step are simulated (TriggerPass).
namespace UnityEngine
{
	public static class Physics
	{
		// Every layer but 2, "Ignore Raycast", as in Unity.
		const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers);
		}

		// The nearest enabled collider on an active object whose layer is in the mask (triggers too, as
		// in Unity 4) that the ray enters within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			float best = distance;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				Vector3 normal;
				if (!c.Intersect(ray, out d, out normal) || d > best) continue;
				best = d;
				found = true;
				hitInfo = new RaycastHit();
				hitInfo.point = ray.origin + ray.direction.normalized * d;
				hitInfo.normal = normal;
				hitInfo.distance = d;
				hitInfo.collider = c;
			}
			return found;
		}
	}
}
