// Stand-in for Unity's UnityEngine.Component: the way from a component to its GameObject, its siblings and its messages.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;
		bool seenFrame;
		int lastFrame;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public bool CompareTag(string t) { return owner.tag == t; }

		// Called by the frame loop once a frame, after Update, for components that advance with time.
		protected internal virtual void EngineUpdate() { }

		// For an EngineUpdate that plays by itself: true on the first frame after frames it was not updated in (it or its
		// object was switched off); firstFrame is true on its very first frame.
		internal bool BackOn(out bool firstFrame)
		{
			firstFrame = !seenFrame;
			bool backOn = seenFrame && (Time.frameCount > lastFrame + 1 || Time.frameCount < lastFrame);
			seenFrame = true;
			lastFrame = Time.frameCount;
			return backOn;
		}

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public Animation animation { get { return owner.animation; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Camera camera { get { return owner.camera; } }
	}
}
