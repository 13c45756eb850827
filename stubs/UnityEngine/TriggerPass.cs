// Part of the plain stand-in for the Unity engine: the trigger messages of the physics step. Nothing is moved by physics,
// but when a character's capsule (CharacterController), or a collider whose object has a Rigidbody, comes to overlap an
// enabled trigger collider, both objects (and the Rigidbody the trigger hangs under) get OnTriggerEnter with the other's
// collider, and OnTriggerExit once they part, as Unity sends them after FixedUpdate.
using System.Collections.Generic;

namespace UnityEngine
{
	static class TriggerPass
	{
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		internal static void Step()
		{
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			Object[] colliders = Object.FindObjectsOfType(typeof(Collider));
			foreach (Object o in colliders)
			{
				Collider mover = (Collider)o;
				if (!(mover is CharacterController || mover.GetComponent<Rigidbody>() != null) || !Live(mover)) continue;
				Bounds box = mover.bounds;
				foreach (Object t in colliders)
				{
					Collider trigger = (Collider)t;
					if (trigger == mover || !trigger.isTrigger || !Live(trigger) || !box.Intersects(trigger.bounds)) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(mover, trigger);
					now.Add(pair);
					if (!touching.Contains(pair)) Tell(pair, "OnTriggerEnter");
				}
			}
			// A collider switched off or taken away while inside gets no exit, as in Unity 4.
			foreach (KeyValuePair<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && Live(pair.Key) && Live(pair.Value)) Tell(pair, "OnTriggerExit");
			touching = now;
		}

		static bool Live(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

		static void Tell(KeyValuePair<Collider, Collider> pair, string message)
		{
			pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
			// The trigger's rigidbody hears it too: a trigger on a child of a Rigidbody belongs to that body, as in Unity.
			for (Transform t = pair.Value.GetComponent<Rigidbody>() == null ? pair.Value.transform.parent : null; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null) { t.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver); break; }
			pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
		}
	}
}
