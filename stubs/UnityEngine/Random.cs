// Stand-in for UnityEngine.Random (Unity engine).
namespace UnityEngine
{
	public static class Random
	{
		static int m_Seed;
		static uint m_S0, m_S1, m_S2, m_S3;

		static Random() { seed = System.Environment.TickCount; }

		public static int seed
		{
			get { return m_Seed; }
			set
			{
				m_Seed = value;
				m_S0 = (uint)value;
				m_S1 = m_S0 * 1812433253u + 1u;
				m_S2 = m_S1 * 1812433253u + 1u;
				m_S3 = m_S2 * 1812433253u + 1u;
				if ((m_S0 | m_S1 | m_S2 | m_S3) == 0u)
					m_S3 = 1u;
			}
		}

		static uint Next()
		{
			uint t = m_S0 ^ (m_S0 << 11);
			m_S0 = m_S1;
			m_S1 = m_S2;
			m_S2 = m_S3;
			m_S3 = m_S3 ^ (m_S3 >> 19) ^ t ^ (t >> 8);
			return m_S3;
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
