// Stand-in for Unity's Random: one shared generator; setting seed re-seeds it.
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random();
		static int _seed;

		public static int seed { get => _seed; set { _seed = value; rng = new System.Random(value); } }

		// [0, 1] with both ends included, as Unity
		public static float value => rng.Next(16777217) / 16777216f;
		public static float Range (float min, float max) => min + (max - min) * value;
		public static int Range (int min, int max) => max <= min ? min : rng.Next(min, max);
	}
}
