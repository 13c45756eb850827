// Part of the plain stand-in for the Unity engine: a camera as a pinhole on its transform: it projects between world
// and screen and tells what it sees, but draws nothing.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		// ---- saved with the object (what a view sets) ----

		// Vertical field of view in degrees.
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		// Cameras draw in order of depth; kept only.
		public float depth;
		// The layers it sees, one bit a layer.
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);
		// The part of the screen it draws on, from 0 to 1 each way.
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The first enabled camera tagged "MainCamera" on an active object, or null.
		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		// Screen pixels (x, y from the bottom left) and, as z, the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = ToCamera(position);
			float z = Math.Abs(c.z) < 1e-6f ? 1e-6f : c.z;
			float tan = TanHalf();
			float vx = 0.5f + 0.5f * c.x / (z * tan * Aspect());
			float vy = 0.5f + 0.5f * c.y / (z * tan);
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, c.z);
		}

		// The ray from the near plane through that screen point, away from the camera.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float vx = ((position.x / Screen.width) - rect.x) / rect.width;
			float vy = ((position.y / Screen.height) - rect.y) / rect.height;
			float tan = TanHalf();
			Vector3 local = new Vector3((vx * 2f - 1f) * tan * Aspect(), (vy * 2f - 1f) * tan, 1f);
			Quaternion turn = transform.rotation;
			Vector3 direction = turn * local;
			Vector3 origin = transform.position + turn * (local * nearClipPlane);
			return new Ray(origin, direction);
		}

		// Whether the box lies at least partly inside the view between the clip planes (no corner test
		// can say it is out).
		internal bool Sees(Bounds box)
		{
			Vector3 min = box.min, max = box.max;
			Vector3[] corners = new Vector3[8];
			for (int i = 0; i < 8; i++)
				corners[i] = ToCamera(new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z));
			float tanY = TanHalf(), tanX = tanY * Aspect();
			// For each side of the view: out when every corner lies beyond it.
			for (int side = 0; side < 6; side++)
			{
				bool allOut = true;
				foreach (Vector3 p in corners)
				{
					bool outside;
					switch (side)
					{
						case 0: outside = p.z < nearClipPlane; break;
						case 1: outside = p.z > farClipPlane; break;
						case 2: outside = p.x < -p.z * tanX; break;
						case 3: outside = p.x > p.z * tanX; break;
						case 4: outside = p.y < -p.z * tanY; break;
						default: outside = p.y > p.z * tanY; break;
					}
					if (!outside) { allOut = false; break; }
				}
				if (allOut) return false;
			}
			return true;
		}

		Vector3 ToCamera(Vector3 world)
		{
			return Quaternion.Inverse(transform.rotation) * (world - transform.position);
		}

		float TanHalf() { return (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0); }

		float Aspect()
		{
			float h = Screen.height * rect.height;
			return h > 0f ? Screen.width * rect.width / h : 1f;
		}
	}
}
