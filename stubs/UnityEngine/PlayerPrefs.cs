// Part of the plain stand-in for the Unity engine: the saved preferences, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// Each key holds an int, a float or a string; a Get of another type answers its default, as in Unity.
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }

		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }

		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		// Unity writes the preferences to disk here; the stand-in keeps them in memory only.
		public static void Save() { }

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			if (key != null && values.TryGetValue(key, out value) && value is T) return (T)value;
			return defaultValue;
		}
	}
}
