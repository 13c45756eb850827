// Part of the plain stand-in for the Unity engine: which fields Unity serializes, and the values a new script gets
// (empty arrays and lists, "" for strings, new [Serializable] objects; object references stay null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Serialization
	{
		static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

		// The fields Unity keeps for a component: public or [SerializeField], not static, readonly or [NonSerialized],
		// down to (not including) the stand-in's own bases, whose state the stand-in copies itself.
		internal static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] found;
			if (cache.TryGetValue(type, out found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			{
				bool engineBase = t == typeof(Component) || t == typeof(MonoBehaviour);
				if (engineBase) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (Serializable(f.FieldType)) list.Add(f);
				}
			}
			found = list.ToArray();
			cache[type] = found;
			return found;
		}

		internal static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && Element(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Element(t.GetGenericArguments()[0]);
			return Element(t);
		}

		static bool Element(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray || (t.IsGenericType && !t.IsValueType)) return false;
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static bool PlainClass(Type t)
		{
			return t.IsClass && t != typeof(string) && !t.IsArray && !typeof(Object).IsAssignableFrom(t) && !t.IsGenericType;
		}

		internal static void ApplyDefaults(Component c)
		{
			if (c is MonoBehaviour) ApplyDefaults(c, c.GetType(), 0);
		}

		internal static void ApplyDefaults(object target, Type type, int depth)
		{
			foreach (FieldInfo f in type == target.GetType() && target is Component ? Fields(type) : PlainFields(type))
			{
				if (f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (PlainClass(t) && depth < 7 && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object o = Activator.CreateInstance(t);
					ApplyDefaults(o, t, depth + 1);
					f.SetValue(target, o);
				}
			}
		}

		internal static IEnumerable<FieldInfo> PlainFields(Type type)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
					yield return f;
		}
	}
}
