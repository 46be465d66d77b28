// Stand-in for UnityEngine.Debug (Unity engine): writes to the program's output, as the player's log does.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		// Every line logged, for the host and tests that watch the log.
		public static event Action<string> Logged;

		static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			Console.Out.WriteLine(line);
			Logged?.Invoke(line);
		}

		public static void Log(object message) { Write(string.Empty, message); }
		public static void Log(object message, Object context) { Write(string.Empty, message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
