/*
 * Plays a world's boss level through a Host driven by text commands, then checks the fight through
 * Game.Instance, the boss, player prefs and the captured log. Start seeds the prefs on a fresh
 * data folder and plays the scene without wiping them. WaitForBoss then polls until an active Boss
 * exists, and Fight chains the two. Game time moves only inside host.Run, so every check follows a
 * wait.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BossTests
{
	// A world's boss level (index 7) as the player starts it: the workshop is left and the countdown runs.
	static Host Start(string world)
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelIndex", 7);
		// LevelLoad is the world's position in Scenes.Worlds plus one, so the first world gives 1
		// and a name not in the list gives 0.
		PlayerPrefs.SetInt("LevelLoad", System.Array.IndexOf(Scenes.Worlds, world) + 1);
		PlayerPrefs.SetInt("LIVES", 3);
		// Passing true stops Play from calling DataFolder again, which would reset the engine and
		// switch the save folder after these prefs were set.
		Host host = Fresh.Play(world, true);
		host.Run("wait 1");
		host.Run("click Close");
		return host;
	}

	// Drives on until the auto has reached the Boss Activator and the boss fights.
	static Boss WaitForBoss(Host host)
	{
		Boss boss = null;
		// At most 30 half-second waits, 15 seconds of game time; the lookup repeats on each pass
		// because the Boss may not exist yet.
		for (int i = 0; i < 30 && (boss == null || !boss.m_Active); i++)
		{
			host.Run("wait 0.5");
			boss = Object.FindObjectOfType<Boss>();
		}
		// If no Boss turned up, boss is still null here, and this line throws instead of failing
		// the assertion.
		Assert.True(boss.m_Active);
		return boss;
	}

	static Boss Fight(string world, out Host host)
	{
		host = Start(world);
		return WaitForBoss(host);
	}

	/// <summary>
	/// Regex.Escape makes the text match literally; the count covers everything logged since the
	/// last DataFolder call.
	/// </summary>
	static int Count(string text) { return Regex.Matches(Fresh.Log, Regex.Escape(text)).Count; }

	static bool Shown(string name) { return Host.FindActive(name) != null; }

	[Fact]
	public void ShootingTheBossDownCompletesTheWorldAndUnlocksTheNext()
	{
		Host host = Start("Town");
		host.Run("wait 4");
		Vehicle auto = Game.Instance.m_PlayerVehicle;
		// The auto is hurt by 60 before the boss appears, and the test expects it back at 100
		// health once the fight begins.
		auto.TakeDamage(60, DynamicLoader.eObjectName.O_COCKROACH);
		Assert.False(Game.Instance.m_BossActivated);
		Boss boss = WaitForBoss(host);
		Assert.True(Game.Instance.m_BossActivated);
		Assert.Equal(100, auto.m_Health);
		Assert.Equal(1, Count("Boss On"));
		float x = auto.transform.position.x;
		Assert.InRange(boss.transform.position.x - x, 10f, 20f);
		host.Run("touch 900 300");
		host.Run("wait 3");
		// This == is the UnityEngine.Object comparison, so a destroyed boss equals null though the
		// variable still holds it.
		Assert.True(boss == null);
		Assert.Equal(x, auto.transform.position.x);
		Assert.Equal(1, Count("Boss Destroyed"));
		host.Run("wait 5");
		Assert.True(Shown("Level Select Screen"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_7_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_OCEAN_0_UNLOCKED"));
		Assert.Equal((int)LevelSelect.eLevels.LEVEL_OCEAN, PlayerPrefs.GetInt("LevelLoad"));
	}

	[Fact]
	public void TheBossBringsTheAutoDownAndTheFailedScreenShowsItsHealthThenRetryFightsAgain()
	{
		Host host;
		Boss boss = Fight("Town", out host);
		// The boss starts at 200, so 50 damage leaves 150; 150 / 200 gives the 0.75 saved as
		// BOSS_HEALTH and the "75" on the failed screen.
		boss.TakeDamage(50);
		for (int i = 0; i < 30 && !Game.Instance.m_GameOver; i++) host.Run("wait 1");
		Assert.True(Game.Instance.m_GameFailed);
		Assert.Equal(DynamicLoader.eObjectName.O_BOSS_CAT, Game.Instance.m_PlayerVehicle.m_LastDamager);
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("BOSS_HEALTH"));
		host.Run("wait 1");
		LevelFailedScreen failed = Object.FindObjectOfType<LevelFailedScreen>();
		Assert.True(Shown("Boss Progress Bar"));
		Assert.False(failed.m_ProgressBar.activeSelf);
		Assert.Equal("75", failed.m_BossProgressText.text);
		host.Run("click Retry");
		host.Run("wait 1");
		// After Retry the boss stays inactive until the auto has gone 30 to 45 units, and then it
		// fights at full health.
		Assert.False(boss.gameObject.activeSelf);
		float start = Game.Instance.m_PlayerVehicle.transform.position.x;
		for (int i = 0; i < 20 && !boss.m_Active; i++) host.Run("wait 0.5");
		Assert.True(boss.m_Active);
		Assert.Equal(200, boss.m_Health);
		Assert.InRange(Game.Instance.m_PlayerVehicle.transform.position.x - start, 30f, 45f);
		Assert.Equal(100, Game.Instance.m_PlayerVehicle.m_Health);
	}

	[Fact]
	public void ABossCutOffWhileComingOnFightsAfterRetry()
	{
		Host host = Start("Town");
		// Up to 30 seconds in quarter steps; m_BossActivated turns true while the boss is still
		// coming on, before m_Active does.
		for (int i = 0; i < 120 && !Game.Instance.m_BossActivated; i++) host.Run("wait 0.25");
		Boss boss = Object.FindObjectOfType<Boss>();
		Assert.False(boss.m_Active);
		Game.Instance.m_PlayerVehicle.TakeDamage(100, DynamicLoader.eObjectName.O_BOSS_CAT);
		host.Run("wait 1");
		Assert.True(Game.Instance.m_GameFailed);
		host.Run("click Retry");
		Assert.Same(boss, WaitForBoss(host));
	}

	[Fact]
	public void FailingAgainBeforeTheBossComesBackShowsTheFailedScreen()
	{
		Host host;
		Boss boss = Fight("Town", out host);
		boss.TakeDamage(50);
		Game.Instance.m_PlayerVehicle.TakeDamage(100, DynamicLoader.eObjectName.O_BOSS_CAT);
		host.Run("wait 1");
		host.Run("click Retry");
		host.Run("wait 1");
		Assert.False(boss.gameObject.activeSelf);
		Game.Instance.m_PlayerVehicle.TakeDamage(100, DynamicLoader.eObjectName.O_BOSS_CAT);
		host.Run("wait 1");
		Assert.True(Shown("Level Failed Screen"));
		// Three lives less two failures leaves 1, and BOSS_HEALTH keeps the first fight's 0.75
		// because the boss was not fought again.
		Assert.Equal(1, PlayerPrefs.GetInt("LIVES"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("BOSS_HEALTH"));
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void DamageStatesSwitchOnAsTheHealthDropsBelowEachQuarter()
	{
		Host host;
		Boss boss = Fight("Ocean", out host);
		GameObject[] smoke = System.Array.ConvertAll(boss.m_DamageSmokeStates, s => s.m_EnableObject);
		// From 200 health the hits leave 151, 149, 99 and 49, so below is 0, 1, 2 and 3 in turn,
		// and exactly the first below smoke objects must be active.
		foreach (int damage in new[] { 49, 2, 50, 50 })
		{
			boss.TakeDamage(damage);
			host.Run("wait 1");
			int below = boss.m_Health < 50 ? 3 : boss.m_Health < 100 ? 2 : boss.m_Health < 150 ? 1 : 0;
			for (int i = 0; i < 3; i++) Assert.Equal(i < below, smoke[i].activeSelf);
		}
		Assert.Equal(49, boss.m_Health);
		Assert.True(smoke[2].activeSelf);
	}

	[Fact]
	public void TheFinalBossIsDestroyedOnceAndItsChickenFliesOffBeforeTheLevelCompletes()
	{
		Host host;
		Boss boss = Fight("Sky", out host);
		BossChicken chicken = Object.FindObjectOfType<BossChicken>();
		float x = chicken.transform.position.x;
		// The first 175 and 25 use up the 200 health; the last 25 lands on a boss already at zero,
		// yet the log must show one destruction.
		boss.TakeDamage(175);
		boss.TakeDamage(25);
		boss.TakeDamage(25);
		host.Run("wait 1");
		Assert.Equal(1, Count("Boss Destroyed"));
		Assert.True(boss == null);
		Assert.Equal(x, chicken.transform.position.x);
		// The chicken stays put for the first second and moves right within three more; the level
		// completes only after a further two.
		host.Run("wait 3");
		Assert.True(chicken.transform.position.x > x);
		Assert.False(Game.Instance.m_GameOver);
		host.Run("wait 2");
		Assert.True(Game.Instance.m_GameOver);
		Assert.False(Game.Instance.m_GameFailed);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_SKY_7_COMPLETED"));
		Assert.Equal(1, Count("LevelCompletion"));
		Assert.DoesNotContain("Exception", Fresh.Log);
	}
}
