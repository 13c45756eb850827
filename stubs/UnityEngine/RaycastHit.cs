// Part of the plain stand-in for the Unity engine: what Physics.Raycast hit, and where.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		// The outward normal of the face the ray entered.
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
	}
}
