// Part of the plain stand-in for the Unity engine: a downloaded bundle of assets, found by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// The asset of that name, or null.
		public Object Load(string name)
		{
			Object found;
			return name != null && assets.TryGetValue(name, out found) ? found : null;
		}

		// Lets the bundle go; with true, the assets taken from it are destroyed too.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in assets.Values) Destroy(o);
			assets.Clear();
		}

		// For whoever makes a bundle (the later network step): puts an asset in it under a name.
		internal void Add(string name, Object asset) { assets[name] = asset; }
	}
}
