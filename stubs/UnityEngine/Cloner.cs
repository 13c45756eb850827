// Part of the plain stand-in for the Unity engine: Instantiate's deep clone. The clone's serialized fields are copied,
// and references into the cloned tree are pointed at the clone's own objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject or a Component can be cloned here. Any other Object, such as a
			// material, fails this cast with an InvalidCastException, whereas Unity clones it.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = Engine.loadingAsset;
			Engine.loadingAsset = false;
			GameObject copy;
			try { copy = CopyTree(source, null, map); }
			finally { Engine.loadingAsset = wasLoading; }
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				foreach (FieldInfo f in Serialization.Fields(from.GetType()))
					f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			Engine.AwakenTree(copy);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			if (!source.activeSelf) copy.SetActive(false);
			Transform t = copy.transform, s = source.transform;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (parent != null) { t.parentTransform = parent; parent.children.Add(t); }
			map[source] = copy;
			map[s] = t;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponentInternal(c.GetType());
			foreach (Transform child in s.children) CopyTree(child.gameObject, t, map);
			return copy;
		}

		internal static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array a = (Array)value;
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map), i);
				return b;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in (IList)value) list.Add(CopyValue(e, map));
				return list;
			}
			if (Serialization.PlainClass(value.GetType()))
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				foreach (FieldInfo f in Serialization.PlainFields(value.GetType()))
					f.SetValue(copy, CopyValue(f.GetValue(value), map));
				return copy;
			}
			return value;
		}
	}
}
