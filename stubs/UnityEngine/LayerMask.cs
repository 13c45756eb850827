// Stand-in for Unity's UnityEngine.LayerMask: only the members the game's scripts and the engine stand-in call.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's built-in layers. The game's own layers (Player, Jump, ...) lived in the project's
		// TagManager, which is not part of the sources, so an unknown name is given the next free
		// user layer (8 to 31) the first time it is asked for; -1 once all are taken.
		static readonly string[] layerNames = CreateLayerNames();
		static readonly object sync = new object();

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
				return -1;
			lock (sync)
			{
				for (int i = 0; i < layerNames.Length; i++)
					if (layerNames[i] == layerName)
						return i;
				for (int i = 8; i < layerNames.Length; i++)
				{
					if (layerNames[i] == null)
					{
						layerNames[i] = layerName;
						return i;
					}
				}
				return -1;
			}
		}

		static string[] CreateLayerNames()
		{
			string[] names = new string[32];
			names[0] = "Default";
			names[1] = "TransparentFX";
			names[2] = "Ignore Raycast";
			names[4] = "Water";
			names[5] = "UI";
			return names;
		}
	}
}
