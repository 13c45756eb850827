// Stand-in for Unity's UnityEngine.Random: only the members the game's scripts and the engine stand-in call, backed by one System.Random.
using System;

namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random generator = new System.Random();
		static int currentSeed;

		// Setting the seed starts the sequence again from it (the engine's Reset sets it, so a new game repeats).
		public static int seed
		{
			get { return currentSeed; }
			set { currentSeed = value; generator = new System.Random(value); }
		}

		// A number in [0, 1], both ends included, as in Unity.
		public static float value
		{
			get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); }
		}

		// A number in [min, max], both ends included.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// An integer in [min, max): max is left out; min is returned when max <= min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return generator.Next(min, max);
		}
	}
}
