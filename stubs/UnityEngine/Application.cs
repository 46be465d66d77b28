// Stand-in for UnityEngine.Application, SceneManagement.SceneManager and Handheld (Unity engine).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string s_DataPath;

		// Raised by Quit: the host ends the program, a test only sees that it was asked.
		public static event Action Quitting;
		public static bool quitRequested;

		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isMobilePlatform { get { return true; } }

		// The save folder: GAME_DATA_PATH when set, else a folder under the user's local data.
		public static string persistentDataPath
		{
			get
			{
				if (s_DataPath == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					s_DataPath = string.IsNullOrEmpty(env) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-data") : env;
				}
				Directory.CreateDirectory(s_DataPath);
				return s_DataPath;
			}
			set { s_DataPath = value; PlayerPrefs.Reload(); }
		}

		public static string loadedLevelName { get { return Engine.s_SceneName; } }
		public static int loadedLevel { get { return Engine.s_SceneIndex; } }

		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadSceneAsync(name); }

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitRequested = true;
			Quitting?.Invoke();
		}
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8 }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		// The device's movie player is not rebuilt: the movie's name is logged.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode mode)
		{
			Debug.Log("Playing movie: " + path);
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadSceneAsync(sceneName); }
	}
}
