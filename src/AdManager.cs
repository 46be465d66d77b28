/*
 * Keeps one ad object alive across scenes. The first Awake starts the Unity Ads SDK with m_GameId,
 * and later copies destroy themselves. ShowVideoAd plays a plain video only when its placement is
 * ready. ShowRewardedVideoAd adds a result callback, and only a Finished result grants lives,
 * using the count read from Config.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	public static AdManager Instance = null;

	public string m_GameId = string.Empty;

	public string m_VideoPlacement = "video";

	public string m_RewardedVideoPlacement = "rewardedVideo";

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			Advertisement.Initialize(m_GameId);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void ShowVideoAd()
	{
		if (Advertisement.IsReady(m_VideoPlacement))
		{
			Advertisement.Show(m_VideoPlacement);
		}
	}

	public void ShowRewardedVideoAd()
	{
		// When the placement isn't ready, nothing is shown and no callback is registered, so no
		// lives can be granted.
		if (!Advertisement.IsReady(m_RewardedVideoPlacement))
		{
			Debug.Log("Rewarded video is not ready");
			return;
		}

		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleRewardedResult;
		Advertisement.Show(m_RewardedVideoPlacement, options);
	}

	private void HandleRewardedResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			LivesManager.AddLives(Config.Instance.GetIntValue("free_video_lives", "lives"));
		}
		else
		{
			Debug.Log("Rewarded video " + result + ": no lives added");
		}
	}
}
