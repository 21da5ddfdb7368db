using System;
using UnityEngine;

namespace Assets.Scripts.util
{
	/** wrapper class to allow recreting the dice rolls with a given seed. */
	internal class DiceRandom
	{
		public DiceRandom ()
		{
		}

		private static System.Random random = new System.Random ();

		public static void setSeed (int seed)
		{
			// The same seed gives the same sequence of later nextFloat values.
			random = new System.Random(seed);
		}
	
		public static float nextFloat()
		{
			#pragma warning disable CS0219
			float nextValue = UnityEngine.Random.value;
			// A value in NextDouble's range [0, 1) from the seeded generator.
			return (float) random.NextDouble();
		}
	}
}
