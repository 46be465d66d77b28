// Stand-in for UnityEngine.Random (Unity engine).
namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed;
		static uint s_S0, s_S1, s_S2, s_S3;

		static Random() { seed = System.Environment.TickCount; }

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_S0 = (uint)value;
				s_S1 = s_S0 * 1812433253u + 1u;
				s_S2 = s_S1 * 1812433253u + 1u;
				s_S3 = s_S2 * 1812433253u + 1u;
				if ((s_S0 | s_S1 | s_S2 | s_S3) == 0u)
					s_S3 = 1u;
			}
		}

		static uint Next()
		{
			uint t = s_S0 ^ (s_S0 << 11);
			s_S0 = s_S1;
			s_S1 = s_S2;
			s_S2 = s_S3;
			s_S3 = s_S3 ^ (s_S3 >> 19) ^ t ^ (t >> 8);
			return s_S3;
		}

		public static float value { get { return (Next() & 0x7FFFFFu) / 8388607f; } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			long span = (long)max - min;
			long r = (long)(Next() % (ulong)System.Math.Abs(span));
			return (int)(span > 0 ? min + r : min - r);
		}
	}
}
