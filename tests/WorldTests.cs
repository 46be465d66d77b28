/*
 * Plays the game headlessly through a Host that takes scripted commands ("wait", "click", "touch",
 * "release") and through Engine.Step for single components, then checks the shared singletons,
 * screens and PlayerPrefs. Town writes the level, lives and load flag to PlayerPrefs after
 * Fresh.DataFolder and before Fresh.Play, then leaves the workshop, so each run test starts on a
 * running level. WaitForGameOver and AutoX are the probes the run tests use to see a failure or
 * movement. The later tests build single components with Build.Add and step frames directly
 * instead of playing a scene.
 */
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
		// One second lets the scene come up before the workshop's Close button is clicked.
		host.Run("wait 1");
		if (level > 0) host.Run("click Close");
		return host;
	}

	static void WaitForGameOver(Host host)
	{
		// Polls one second at a time for at most 60 s, and the assert fails the test if the run
		// never ended; the extra wait gives the end screens a second to appear.
		for (int i = 0; i < 60 && !Game.Instance.m_GameOver; i++) host.Run("wait 1");
		Assert.True(Game.Instance.m_GameOver);
		host.Run("wait 1");
	}

	/// <summary>
	/// Tests compare this x across waits to tell whether the run is moving or frozen.
	/// </summary>
	static float AutoX { get { return Game.Instance.m_PlayerVehicle.transform.position.x; } }

	static bool Shown(string name) { return Host.FindActive(name) != null; }

	[Fact]
	public void DrivingToTheEndCompletesTheLevelAndTheMapLoadsTheNext()
	{
		Host host = Town(1);
		// Pulling level 1's end position back to -90 lets the 9 s wait reach the end of the level.
		PartInfo.Instance.m_InfoDefines[1].m_EndPosition = -90f;
		host.Run("wait 9");
		Assert.True(Game.Instance.isCurrentLevelComplete());
		Assert.True(Shown("Level Select Screen"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_1_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_2_UNLOCKED"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelIndex"));
		Assert.True(Shown("Spell Unlocked"));
		host.Run("wait 1.5");
		// A tap on the map after its 1.5 s settle is expected to start the next level, which is
		// why the "Loading" scene is checked.
		host.Run("touch 600 300");
		host.Run("release");
		host.Run("wait 4");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ALevelCompletesWithoutAnAnalyticsManager()
	{
		Host host = Town(1);
		// The analytics singleton is gone before completion, and the log is then searched for any
		// exception.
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
		// The end position is left as is, so level 1's hazards end the run as a failure, and one
		// of the three default lives is spent (3 → 2).
		WaitForGameOver(host);
		Assert.True(Game.Instance.m_GameFailed);
		Assert.Equal(0, Game.Instance.m_PlayerVehicle.m_Health);
		Assert.Equal(2, PlayerPrefs.GetInt("LIVES"));
		LevelFailedScreen failed = Object.FindObjectOfType<LevelFailedScreen>();
		string killer = Game.Instance.m_PlayerVehicle.m_LastDamager.ToString().ToLowerInvariant();
		Assert.Equal(killer, failed.m_PreviewImage.sprite.name);
		// The failed screen's percent may sit up to 2 points below the truncated progress; for
		// example, progress 0.374 gives 37, so text from 35% to 37% passes.
		Assert.InRange(int.Parse(failed.m_ProgressText.text.TrimEnd('%')), (int)(Game.Instance.GetLevelProgress() * 100) - 2, (int)(Game.Instance.GetLevelProgress() * 100));
		Assert.NotEqual("0%", failed.m_ProgressText.text);
		float x = AutoX;
		host.Run("wait 2");
		// After a failure the auto must not move at all.
		Assert.Equal(x, AutoX);
	}

	[Fact]
	public void RetryRestartsTheLevelWhileLivesLastThenOpensTheStore()
	{
		// With two lives, the first failure leaves 1 and Retry restarts; the second leaves 0 and
		// Retry opens the store while the game stays over.
		Host host = Town(1, 2);
		WaitForGameOver(host);
		host.Run("click Retry");
		host.Run("wait 1.5");
		Assert.False(Game.Instance.m_GameOver);
		Assert.False(Shown("Level Failed Screen"));
		Assert.True(Shown("HUD"));
		Assert.Equal(100, Game.Instance.m_PlayerVehicle.m_Health);
		// Retry puts the auto back at x 0 with full health.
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
		// Level 0 has no workshop, so Town clicks nothing, and the 4 s wait lets the run get going
		// before the pause.
		Host host = Town(0);
		Assert.False(Shown("Workshop Screen"));
		host.Run("wait 4");
		host.Run("click Pause");
		host.Run("wait 0.1");
		Assert.True(Shown("Pause Screen"));
		// Pause scales time to 0.0001, not 0, so over 2 s the auto may still creep less than 0.01.
		Assert.Equal(0.0001f, Time.timeScale);
		float x = AutoX;
		host.Run("wait 2");
		Assert.True(AutoX - x < 0.01f);
		host.Run("click Play");
		host.Run("wait 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Instance.m_Paused);
		// After Play and 5 s, the auto must be more than 5 units past where it was paused.
		Assert.True(AutoX - x > 5f);
	}

	[Fact]
	public void ACountdownDialThatRunsOutDuringThePauseFlashesAndShrinksAway()
	{
		Host host = Town(0);
		host.Run("wait 4");
		host.Run("click Pause");
		host.Run("wait 0.1");
		Assert.Equal(0.0001f, Time.timeScale);
		// The dial is built by hand with three renderers and started during the pause; it is
		// expected to finish within 1.6 s of waiting even though time runs at 0.0001.
		GameObject dial = new GameObject("Timer");
		Timer timer = dial.AddComponent<Timer>();
		timer.m_Background = new GameObject("Background").AddComponent<SpriteRenderer>();
		timer.m_Hand = new GameObject("Hand").AddComponent<SpriteRenderer>();
		timer.m_Glow = new GameObject("Glow").AddComponent<SpriteRenderer>();
		// A short wait lets the new dial run a frame before StartTimer.
		host.Run("wait 0.1");
		timer.StartTimer(1f);
		host.Run("wait 1.6");
		Assert.False(timer.m_Glow.enabled);
		Assert.Equal(Vector3.zero, dial.transform.localScale);
	}

	[Fact]
	public void HeldTouchShootsTheCockroachAndTheStreakCountsIt()
	{
		Host host = Town(1);
		host.Run("wait 3.5");
		// The touch is held with no release for the 4 s; the cockroach is found among
		// DynamicLoader's children, inactive ones included.
		host.Run("touch 900 300");
		host.Run("wait 4");
		Cockroach cockroach = DynamicLoader.Instance.GetComponentInChildren<Cockroach>(true);
		Assert.True(cockroach.m_Dead);
		Assert.Equal(100, Game.Instance.m_PlayerVehicle.m_Health);
		Assert.True(KillStreak.Instance.m_Count >= 1);
		// The streak label is "x" and the count, so a count of 3 reads "x3".
		Assert.Equal("x" + KillStreak.Instance.m_Count, KillStreak.Instance.m_Muththirai.m_XText.text);
	}

	[Fact]
	public void TheGunStillFiresLongAfterTheLevelStarts()
	{
		Host host = Town(1);
		// Damage is off and the end is far away, so the run lasts the 11 s without failing or
		// completing before the touch has to fire a bullet that is still live.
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
		// Two touch-release pairs with no wait between them make the double tap; within 0.5 s the
		// auto rises more than 1 unit, and after 2 s more it is back to 3 decimals.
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
		// While shielded, neither health nor the last damager changes; the damager stays at
		// O_TOTAL.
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
		// Index 7 is handled as Town's last level, so completing it unlocks Ocean's level 0 rather
		// than Town 8 and points the next load at Ocean, level 0.
		Game.Instance.m_CurrentLevelIndex = 7;
		Game.Instance.Gameover(false);
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_TOWN_7_COMPLETED"));
		Assert.Equal(1, PlayerPrefs.GetInt("LEVEL_OCEAN_0_UNLOCKED"));
		Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_TOWN_8_UNLOCKED"));
		// The -1 default tells a missing key apart from a stored 0.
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
		// Progress may fall up to 0.05 below x / (end - start + 100); for example, start 0, end
		// 300 and x 60 give 60 / 400 = 0.15, so progress from 0.10 to 0.15 passes.
		Assert.InRange(AutoX / (info.m_EndPosition - info.m_StartPosition + 100f) - progress, 0f, 0.05f);
		Assert.InRange(int.Parse(GUIController.Instance.m_ProgressText.text.TrimEnd('%')), (int)(progress * 100) - 1, (int)(progress * 100));
	}

	[Fact]
	public void AnUnlimitedChargeKeepsTheLivesOnAFail()
	{
		Host host = Town(1);
		// The flag is set after the level has started but before it fails, so the failure keeps
		// all 3 lives and the widget shows "∞".
		PlayerPrefs.SetInt("CHARGE_UNLIMITED", 1);
		WaitForGameOver(host);
		Assert.Equal(3, PlayerPrefs.GetInt("LIVES"));
		Assert.Equal("∞", Object.FindObjectOfType<LevelFailedScreen>().m_LivesWidget.m_LivesText.text);
	}

	// The frames a ping-pong animation of four sprites shows in its first 2 s: there and back, then again when it loops.
	static string PingPongFrames(bool loop)
	{
		Fresh.DataFolder();
		Sprite[] sprites = { Resources.Load<Sprite>("a"), Resources.Load<Sprite>("b"), Resources.Load<Sprite>("c"), Resources.Load<Sprite>("d") };
		SpriteAnimator animator;
		using (Engine.BuildScope())
		{
			// Fields are set inside the build scope, before the animator takes its first step.
			animator = Build.Add<SpriteAnimator>("Animator");
			animator.gameObject.AddComponent<UnityEngine.UI.Image>();
			animator.m_SpritesInfo = new[] { new SpriteAnimator.SpritesInfo { m_AnimationName = "Swing", m_Sprites = sprites } };
			animator.m_PingPong = true;
			animator.m_Loop = loop;
		}
		string frames = string.Empty;
		Sprite shown = null;
		for (int i = 0; i < 120; i++)
		{
			Engine.Step(Host.FrameTime);
			// Only frame changes are recorded, as sprite indexes; "0123210" means forward, back
			// and a stop on the first sprite.
			if (animator.m_Image.sprite == shown) continue;
			shown = animator.m_Image.sprite;
			frames += System.Array.IndexOf(sprites, shown);
		}
		Assert.DoesNotContain("Exception", Fresh.Log);
		return frames;
	}

	[Fact]
	public void PingPongAnimationSwingsBackAndStopsAtTheFirstFrameUnlessLooped()
	{
		Assert.StartsWith("012321012", PingPongFrames(true));
		Assert.Equal("0123210", PingPongFrames(false));
	}

	[Fact]
	public void AStoppedOrReplacedColourLoopLeavesNoOldLoopRunning()
	{
		Fresh.DataFolder();
		ImageColorer blink = Build.Add<ImageColorer>("Blink");
		UnityEngine.UI.Image image = blink.gameObject.AddComponent<UnityEngine.UI.Image>();
		blink.m_ColorTo = new Color(1f, 1f, 1f, 0f);
		blink.m_LoopType = DG.Tweening.LoopType.Yoyo;
		// Thirty frames put the yoyo fade partway; after StopAction the colour must stay fixed,
		// and StartAction resets it to white at once.
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		blink.StopAction();
		Color held = image.color;
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		Assert.Equal(held, image.color);
		blink.StartAction();
		Assert.Equal(Color.white, image.color);
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		Assert.InRange(image.color.a, 0.1f, 0.9f);

		ColorBlender glow;
		using (Engine.BuildScope())
		{
			glow = Build.Add<ColorBlender>("Glow");
			image = glow.gameObject.AddComponent<UnityEngine.UI.Image>();
		}
		glow.ColorBlend(0f, 0.5f);
		for (int i = 0; i < 15; i++) Engine.Step(Host.FrameTime);
		// The second blend replaces the first one midway; ending at exactly 0.6 alpha shows that
		// the first blend left nothing running.
		glow.ColorBlend(0.6f, 0.2f, true);
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		Assert.Equal(0.6f, image.color.a);
	}

	[Fact]
	public void TheLighthouseBeamStopsWithTheLighthouse()
	{
		Fresh.DataFolder();
		LightHouse lighthouse = Build.Add<LightHouse>("Lighthouse");
		lighthouse.m_SideLight = Build.Add<SpriteRenderer>("Side Light");
		lighthouse.m_FrontLight = Build.Add<SpriteRenderer>("Front Light");
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		Object.Destroy(lighthouse.gameObject);
		// One step lets the destroy take effect; the lights are separate objects, so their colours
		// can still be read and must stay fixed.
		Engine.Step(Host.FrameTime);
		Color side = lighthouse.m_SideLight.color;
		for (int i = 0; i < 30; i++) Engine.Step(Host.FrameTime);
		Assert.Equal(side, lighthouse.m_SideLight.color);
	}

	// How far a looping strip without a followed object scrolls in 2 s at the given frame rate.
	static float ScrolledIn2Seconds(int framesPerSecond)
	{
		Fresh.DataFolder();
		SpriteLooper looper;
		using (Engine.BuildScope())
		{
			looper = Build.Add<SpriteLooper>("Strip");
			looper.m_SpriteSets.Add(Build.Add<SpriteRenderer>("Set"));
			// The strip has a single set, 20 units wide.
			looper.m_SpriteSets[0].gameObject.AddComponent<BoxCollider2D>().size = new Vector2(20f, 1f);
		}
		for (int i = 0; i < 2 * framesPerSecond; i++) Engine.Step(1f / framesPerSecond);
		// The strip moves toward negative x, so the distance is the negated local x.
		return -looper.m_SpriteSets[0].transform.localPosition.x;
	}

	[Fact]
	public void AStripScrollsAtItsSpeedWhateverTheFrameRate()
	{
		// At 60 and at 30 frames per second the strip must cover about 2 units in 2 s, that is,
		// the same speed at either frame rate.
		Assert.InRange(ScrolledIn2Seconds(60), 1.9f, 2.05f);
		Assert.InRange(ScrolledIn2Seconds(30), 1.9f, 2.05f);
	}
}
