// Stand-in for UnityEngine.Random (the Unity engine cannot be had here).
namespace UnityEngine {
	public static class Random {

		private static System.Random rng = new System.Random();

		public static float value {
			get { return (float)rng.NextDouble(); }
		}

		/// <summary>
		/// An int from min, inclusive, to max, exclusive.
		/// </summary>
		public static int Range(int min, int max) {
			return max <= min ? min : rng.Next(min, max);
		}

		public static void InitState(int seed) {
			rng = new System.Random(seed);
		}
	}
}
