// Stand-in for UnityEngine.Time (Unity engine): scaled and unscaled clocks advanced by the frame loop.
namespace UnityEngine
{
	public static class Time
	{
		static float s_Time, s_Unscaled, s_DeltaTime, s_UnscaledDelta;
		static int s_FrameCount;
		internal static float s_FixedAccumulator, s_LevelLoadTime;
		internal static bool s_InFixedStep;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 0.3333333f;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_InFixedStep ? fixedDeltaTime : s_DeltaTime; } }
		public static float unscaledTime { get { return s_Unscaled; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDelta; } }
		/// <summary>
		/// Moves only when the frame loop calls Advance, so it stands still within a frame, where
		/// Unity reads the real clock, which moves between calls in the same frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_Unscaled; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static float fixedTime { get { return s_Time - s_FixedAccumulator; } }
		public static int frameCount { get { return s_FrameCount; } }

		internal static void Advance(float dt)
		{
			s_FrameCount++;
			s_UnscaledDelta = dt;
			s_Unscaled += dt;
			s_DeltaTime = Mathf.Min(dt, maximumDeltaTime) * timeScale;
			s_Time += s_DeltaTime;
		}

		internal static void ResetClock()
		{
			s_Time = s_Unscaled = s_DeltaTime = s_UnscaledDelta = s_FixedAccumulator = s_LevelLoadTime = 0f;
			s_FrameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}
}
