using UnityEngine;
using Xunit;

public class WorldTests
{
	// Town at the given level, started as the player starts it: the workshop is left (level 0 has none) and the countdown runs.
	static Host Town(int level, int lives = 3)
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelIndex", level);
		PlayerPrefs.SetInt("LevelLoad", 1);
		PlayerPrefs.SetInt("LIVES", lives);
		Host host = Fresh.Play("Town", true);
		host.Run("wait 1");
		if (level > 0) host.Run("click Close");
		return host;
	}

	static void WaitForGameOver(Host host)
	{
		for (int i = 0; i < 60 && !Game.Instance.m_GameOver; i++) host.Run("wait 1");
		Assert.True(Game.Instance.m_GameOver);
		host.Run("wait 1");
	}

	static float AutoX { get { return Game.Instance.m_PlayerVehicle.transform.position.x; } }

	static bool Shown(string name) { return Host.FindActive(name) != null; }

	[Fact]
	public void DrivingToTheEndCompletesTheLevelAndTheMapLoadsTheNext()
	{
		Host host = Town(1);
		PartInfo.Instance.m_InfoDefines[1].m_EndPosition = -90f;
		host.Run("wait 9");
		Assert.True(Game.Instance.isCurrentLevelComplete());
		Assert.True(Shown("Level Select Screen"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_1_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_2_UNLOCKED"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelIndex"));
		Assert.True(Shown("Spell Unlocked"));
		host.Run("wait 1.5");
		host.Run("touch 600 300");
		host.Run("release");
		host.Run("wait 4");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelCompletesWithoutAnAnalyticsManager()
	{
		Host host = Town(1);
		Object.Destroy(AnalyticsManager.Instance.gameObject);
		PartInfo.Instance.m_InfoDefines[1].m_EndPosition = -90f;
		host.Run("wait 9");
		Assert.True(Game.Instance.isCurrentLevelComplete());
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void HazardsWreckTheAutoAndTheFailedScreenShowsTheKiller()
	{
		Host host = Town(1);
		WaitForGameOver(host);
		Assert.True(Game.Instance.m_GameFailed);
		Assert.Equal(0, Game.Instance.m_PlayerVehicle.m_Health);
		Assert.Equal(2, PlayerPrefs.GetInt("LIVES"));
		LevelFailedScreen failed = Object.FindObjectOfType<LevelFailedScreen>();
		string killer = Game.Instance.m_PlayerVehicle.m_LastDamager.ToString().ToLowerInvariant();
		Assert.Equal(killer, failed.m_PreviewImage.sprite.name);
		Assert.InRange(int.Parse(failed.m_ProgressText.text.TrimEnd('%')), (int)(Game.Instance.GetLevelProgress() * 100) - 2, (int)(Game.Instance.GetLevelProgress() * 100));
		Assert.NotEqual("0%", failed.m_ProgressText.text);
		float x = AutoX;
		host.Run("wait 2");
		Assert.Equal(x, AutoX);
	}

	[Fact]
	public void RetryRestartsTheLevelWhileLivesLastThenOpensTheStore()
	{
		Host host = Town(1, 2);
		WaitForGameOver(host);
		host.Run("click Retry");
		host.Run("wait 1.5");
		Assert.False(Game.Instance.m_GameOver);
		Assert.False(Shown("Level Failed Screen"));
		Assert.True(Shown("HUD"));
		Assert.Equal(100, Game.Instance.m_PlayerVehicle.m_Health);
		Assert.Equal(0f, AutoX);
		host.Run("wait 5");
		Assert.True(AutoX > 0f);
		WaitForGameOver(host);
		Assert.Equal(0, PlayerPrefs.GetInt("LIVES"));
		host.Run("click Retry");
		host.Run("wait 1");
		Assert.True(Shown("Store Screen"));
		Assert.True(Game.Instance.m_GameOver);
	}

	[Fact]
	public void PauseFreezesTheRunAndPlayResumesItAfterTheCountdown()
	{
		Host host = Town(0);
		Assert.False(Shown("Workshop Screen"));
		host.Run("wait 4");
		host.Run("click Pause");
		host.Run("wait 0.1");
		Assert.True(Shown("Pause Screen"));
		Assert.Equal(0.0001f, Time.timeScale);
		float x = AutoX;
		host.Run("wait 2");
		Assert.True(AutoX - x < 0.01f);
		host.Run("click Play");
		host.Run("wait 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Instance.m_Paused);
		Assert.True(AutoX - x > 5f);
	}

	[Fact]
	public void HeldTouchShootsTheCockroachAndTheStreakCountsIt()
	{
		Host host = Town(1);
		host.Run("wait 3.5");
		host.Run("touch 900 300");
		host.Run("wait 4");
		Cockroach cockroach = DynamicLoader.Instance.GetComponentInChildren<Cockroach>(true);
		Assert.True(cockroach.m_Dead);
		Assert.Equal(100, Game.Instance.m_PlayerVehicle.m_Health);
		Assert.True(KillStreak.Instance.m_Count >= 1);
		Assert.Equal("x" + KillStreak.Instance.m_Count, KillStreak.Instance.m_Muththirai.m_XText.text);
	}

	[Fact]
	public void TheGunStillFiresLongAfterTheLevelStarts()
	{
		Host host = Town(1);
		Game.Instance.m_PlayerVehicle.m_TakeDamage = false;
		PartInfo.Instance.m_InfoDefines[1].m_EndPosition = 100000f;
		host.Run("wait 11");
		host.Run("touch 900 300");
		host.Run("wait 0.5");
		Assert.DoesNotContain("is missing", Fresh.Log);
		Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => !b.m_Done);
	}

	[Fact]
	public void ADoubleTapLiftsTheAutoAndSetsItBackDown()
	{
		Host host = Town(1);
		Transform lifted = Controller.Instance.m_AutoFlyTween.transform;
		float y = lifted.localPosition.y;
		host.Run("touch 600 300");
		host.Run("release");
		host.Run("touch 600 300");
		host.Run("release");
		host.Run("wait 0.5");
		Assert.True(lifted.localPosition.y > y + 1f);
		host.Run("wait 2");
		Assert.Equal(y, lifted.localPosition.y, 3);
	}

	[Fact]
	public void TheShieldStopsDamage()
	{
		Town(1);
		Vehicle auto = Game.Instance.m_PlayerVehicle;
		auto.m_ShieldOn = true;
		auto.TakeDamage(50, DynamicLoader.eObjectName.O_COCKROACH);
		Assert.Equal(100, auto.m_Health);
		Assert.Equal(DynamicLoader.eObjectName.O_TOTAL, auto.m_LastDamager);
		auto.m_ShieldOn = false;
		auto.TakeDamage(50, DynamicLoader.eObjectName.O_COCKROACH);
		Assert.Equal(50, auto.m_Health);
		Assert.Equal(DynamicLoader.eObjectName.O_COCKROACH, auto.m_LastDamager);
	}

	[Fact]
	public void TheLastLevelOfAWorldUnlocksTheNextWorldsFirst()
	{
		Town(1);
		Game.Instance.m_CurrentLevelIndex = 7;
		Game.Instance.Gameover(false);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_7_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_OCEAN_0_UNLOCKED"));
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_TOWN_8_UNLOCKED"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelIndex", -1));
		Assert.Equal((int)LevelSelect.eLevels.LEVEL_OCEAN, PlayerPrefs.GetInt("LevelLoad"));
	}

	[Fact]
	public void ProgressIsTheShareOfTheLevelDrivenAndTheHudShowsIt()
	{
		Host host = Town(1);
		host.Run("wait 8");
		PartInfo.InfoDefine info = PartInfo.Instance.m_InfoDefines[1];
		float progress = Game.Instance.GetLevelProgress();
		Assert.InRange(progress, 0.1f, 0.5f);
		Assert.InRange(AutoX / (info.m_EndPosition - info.m_StartPosition + 100f) - progress, 0f, 0.05f);
		Assert.InRange(int.Parse(GUIController.Instance.m_ProgressText.text.TrimEnd('%')), (int)(progress * 100) - 1, (int)(progress * 100));
	}

	[Fact]
	public void AnUnlimitedChargeKeepsTheLivesOnAFail()
	{
		Host host = Town(1);
		PlayerPrefs.SetInt("CHARGE_UNLIMITED", 1);
		WaitForGameOver(host);
		Assert.Equal(3, PlayerPrefs.GetInt("LIVES"));
		Assert.Equal("∞", Object.FindObjectOfType<LevelFailedScreen>().m_LivesWidget.m_LivesText.text);
	}
}
