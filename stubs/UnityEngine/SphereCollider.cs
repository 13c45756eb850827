// Part of the plain stand-in for the Unity engine: a sphere collider, taken as the box around the sphere.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			s = Vector3.one * (2f * radius);
		}
	}
}
