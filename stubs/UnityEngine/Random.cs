// Stand-in for Unity's UnityEngine.Random (the engine is not available here).
namespace UnityEngine
{
	public static class Random
	{
		static int currentSeed = System.Environment.TickCount;
		static System.Random generator = new System.Random(currentSeed);

		public static int seed
		{
			get { return currentSeed; }
			set
			{
				currentSeed = value;
				generator = new System.Random(value);
			}
		}

		/// <summary>
		/// The top is exclusive; an empty range returns min.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		public static float value { get { return (float)generator.NextDouble(); } }
	}
}
