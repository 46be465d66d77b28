// Stand-in for UnityEngine.Advertisements (Unity Ads): shows nothing and reports every ad as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static bool isSupported { get { return true; } }
		public static bool isShowing { get { return false; } }

		public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }
		public static bool IsReady() { return true; }
		public static bool IsReady(string placementId) { return true; }
		public static void Show() { Show(null, null); }
		public static void Show(string placementId) { Show(placementId, null); }
		public static void Show(ShowOptions options) { Show(null, options); }
		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Advertisement: ad '" + (placementId ?? "video") + "' shown (nothing to show), result Finished");
			// This stub reports Finished at once and shows nothing, whereas Unity Ads plays the ad
			// and reports after it closes.
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
