// Stand-in for UnityEngine.Screen and SleepTimeout (Unity engine): a device screen whose size and density the host sets.
namespace UnityEngine
{
	public static class Screen
	{
		static int s_Width = 1280, s_Height = 720;
		static float s_Dpi = 294f;
		static int s_SleepTimeout = SleepTimeout.SystemSetting;

		public static int width { get { return s_Width; } set { s_Width = value; } }
		public static int height { get { return s_Height; } set { s_Height = value; } }
		public static float dpi { get { return s_Dpi; } set { s_Dpi = value; } }
		public static int sleepTimeout { get { return s_SleepTimeout; } set { s_SleepTimeout = value; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
