// Part of the plain stand-in for the Unity engine: what shows an object; nothing is drawn, but it keeps its materials
// and can tell whether a camera would see it.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		// ---- saved with the object (what a view sets) ----

		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material[] m_Materials = new Material[0];

		[NonSerialized] bool ownMaterial;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		// The materials as shared with other renderers. Getting it gives a copy of the array; setting it replaces it.
		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); ownMaterial = false; }
		}

		// The first material, made this renderer's own on first use (a copy named "... (Instance)"), so
		// changing it changes no other renderer. With no material, a blank one is made (missing art).
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0 || m_Materials[0] == null)
				{
					if (m_Materials.Length == 0) m_Materials = new Material[1];
					m_Materials[0] = new Material();
					m_Materials[0].name = name + " (Instance)";
					ownMaterial = true;
				}
				else if (!ownMaterial)
				{
					Material copy = new Material(m_Materials[0]);
					copy.name = m_Materials[0].name + " (Instance)";
					m_Materials[0] = copy;
					ownMaterial = true;
				}
				return m_Materials[0];
			}
			set
			{
				if (m_Materials.Length == 0) m_Materials = new Material[1];
				m_Materials[0] = value;
				ownMaterial = true;
			}
		}

		// Whether some enabled camera on an active object would see it now, counting the layer against the
		// camera's culling mask. The object is taken as a box of its scale around its position.
		public bool isVisible
		{
			get
			{
				if (!m_Enabled || gameObject == null || !gameObject.activeInHierarchy) return false;
				Transform t = transform;
				Vector3 s = t.lossyScale;
				Bounds box = new Bounds(t.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera cam = (Camera)o;
					if (cam.enabled && (cam.cullingMask & (1 << gameObject.layer)) != 0 && cam.Sees(box)) return true;
				}
				return false;
			}
		}
	}
}
