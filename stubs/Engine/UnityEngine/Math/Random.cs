// Stand-in for the engine's UnityEngine.Random (seedable pseudo-random numbers).
using System;

namespace UnityEngine
{
	public static class Random
	{
		static System.Random s_Rng = new System.Random();
		static int s_Seed;

		public static void InitState(int seed) { s_Seed = seed; s_Rng = new System.Random(seed); }
		public static int seed { get => s_Seed; set => InitState(value); }

		/// <summary>A float in [0, 1], both ends included.</summary>
		public static float value => (float)(s_Rng.Next(0, 0x1000001) / (double)0x1000000);

		/// <summary>An int in [min, max); min when max &lt;= min.</summary>
		public static int Range(int min, int max) => max <= min ? min : s_Rng.Next(min, max);

		/// <summary>A float in [min, max], both ends included.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;

		public static Vector3 onUnitSphere
		{
			get
			{
				while (true)
				{
					var v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					float sq = v.sqrMagnitude;
					if (sq > 1e-6f && sq <= 1f) return v / (float)Math.Sqrt(sq);
				}
			}
		}

		public static Vector3 insideUnitSphere => onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0);

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = value * 2 * Math.PI, r = Math.Sqrt(value);
				return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
			}
		}

		public static Quaternion rotation => Quaternion.AngleAxis(Range(0f, 360f), onUnitSphere);
	}
}
