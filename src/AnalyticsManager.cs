/*
 * Sends Unity Analytics custom events, each with a single "value" parameter. The level events fill
 * that value with the level name and the current level index joined by an underscore, such as
 * "Name_2" for index 2. When no Game exists, the value is empty. LanguageUsed sends the language
 * string as given.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsManager : MonoBehaviour
{
	public static AnalyticsManager Instance = null;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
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

	public void LevelCompletion()
	{
		LevelEvent("LevelCompletion");
	}

	public void LevelFailed()
	{
		LevelEvent("LevelFailed");
	}

	public void BossFailed()
	{
		LevelEvent("BossFailed");
	}

	public void Retry()
	{
		LevelEvent("Retry");
	}

	public void HomeAfterDeath()
	{
		LevelEvent("HomeAfterDeath");
	}

	public void LanguageUsed(string language)
	{
		Send("LanguageUsed", language);
	}

	private void LevelEvent(string eventName)
	{
		Game game = Game.Instance;
		Send(eventName, game != null ? game.GetLevelName() + "_" + game.m_CurrentLevelIndex : string.Empty);
	}

	private void Send(string eventName, string value)
	{
		Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "value", value } });
	}
}
