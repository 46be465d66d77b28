/*
 * Tests the in-level hints and endless mode. World prepares a fresh save with flags, a level
 * index, LevelLoad and lives, plays a scene and waits one second. AutoX, Shown and Running read
 * the auto's x position, whether an object is active, and whether a hint is running. Hint tests
 * send touch, drag and release commands and check that the auto stops while a hint runs and moves
 * on after the right input. Endless tests run for set times and read spawn lines from the log and
 * drops under the game-play objects.
 */
using UnityEngine;
using Xunit;
using Step = Tutorial.eTutorial;

public class TutorialEndlessTests
{
	// The scene at the given level on a fresh save folder, with the given flags set.
	static Host World(string scene, int level, int lives = 3, params string[] flags)
	{
		Fresh.DataFolder();
		// Flags are written after the folder reset and before Play, so they are part of the save
		// the scene loads.
		foreach (string flag in flags) PlayerPrefs.SetInt(flag, 1);
		PlayerPrefs.SetInt("LevelIndex", level);
		PlayerPrefs.SetInt("LevelLoad", 1);
		PlayerPrefs.SetInt("LIVES", lives);
		Host host = Fresh.Play(scene, true);
		host.Run("wait 1");
		return host;
	}

	static float AutoX { get { return Game.Instance.m_PlayerVehicle.transform.position.x; } }

	static bool Shown(string name) { return Host.FindActive(name) != null; }

	static bool Running { get { return Game.Instance.m_Tutorial.m_TutorialRunning; } }

	[Fact]
	public void TheFireHintStopsTheAutoUntilATouchIsHeldAndIsShownOnce()
	{
		Host host = World("Town", 0);
		// About six seconds in, the fire hint has stopped the auto between x 27 and 30 with Pause
		// hidden. The auto must not move over three more seconds.
		host.Run("wait 6");
		Assert.True(Running);
		Assert.True(Shown("Hold Pointer Text"));
		Assert.False(Shown("Pause"));
		float x = AutoX;
		Assert.InRange(x, 27f, 30f);
		host.Run("wait 3");
		Assert.Equal(x, AutoX);
		// Holding a touch ends the hint and brings back Pause. The auto then covers more than 5
		// units in a second.
		host.Run("touch 300 300");
		host.Run("wait 1");
		Assert.False(Running);
		Assert.True(Shown("Pause"));
		host.Run("wait 1");
		Assert.True(AutoX > x + 5f);
		Assert.Equal(1, PlayerPrefs.GetInt("FIRE_DOWN_TUTORIAL_SHOWN"));

		// A second play keeps FIRE_DOWN_TUTORIAL_SHOWN, so eight seconds pass with no hint and the
		// auto gets past 35.
		host = Fresh.Play("Town", true);
		host.Run("wait 8");
		Assert.False(Running);
		Assert.True(AutoX > 35f);
	}

	[Fact]
	public void EachHintGoesOnWithItsOwnInputOnly()
	{
		Host host = World("Town", 0);
		Tutorial tutorial = Game.Instance.m_Tutorial;
		tutorial.ShowTutorial(Step.FIRE_DOWN);
		// A 0.3 s touch and release leaves FIRE_DOWN running. A touch held for 0.6 s ends it.
		host.Run("touch 300 300");
		host.Run("wait 0.3");
		host.Run("release");
		host.Run("wait 1");
		Assert.True(Running);
		host.Run("touch 300 300");
		host.Run("wait 0.6");
		Assert.False(Running);

		tutorial.ShowTutorial(Step.FIRE_UP);
		// FIRE_UP keeps running while the earlier touch is held. After a release and a new touch,
		// it is still running at 0.8 s and has ended by 1.2 s.
		host.Run("wait 1.5");
		Assert.True(Running);
		host.Run("release");
		host.Run("touch 300 400");
		host.Run("wait 0.8");
		Assert.True(Running);
		host.Run("wait 0.4");
		Assert.False(Running);
		host.Run("release");

		tutorial.ShowTutorial(Step.SWIPE_UP_DOWN);
		// Dragging up 100 and then down 300 leaves SWIPE_UP_DOWN running. A further drag up to 500
		// ends it.
		host.Run("touch 300 300");
		host.Run("drag 300 400");
		host.Run("drag 300 100");
		Assert.True(Running);
		host.Run("drag 300 500");
		Assert.False(Running);
		host.Run("release");

		tutorial.ShowTutorial(Step.LIVES);
		// The lives hint shows the start lives, 3, and a tap ends it. 1.2 s later the pause timer
		// text reads 3.
		Assert.Equal("3", tutorial.m_StartLives.text);
		host.Run("wait 2");
		Assert.True(Running);
		host.Run("touch 300 300");
		host.Run("release");
		Assert.False(Running);
		host.Run("wait 1.2");
		Assert.Equal("3", Game.Instance.m_PausetimerText.text);
	}

	[Fact]
	public void TheWorkshopHintGoesWithASpellInASlotAndTheSpellHintWithTheSpellUsed()
	{
		Host host = World("Town", 1, 3, "SPELL_CHAKRA_UNLOCKED");
		// On level 1 with Chakra unlocked, the drag-and-drop hint runs with the workshop, and
		// placing Chakra ends it.
		Assert.True(Running);
		Assert.True(Shown("Drag And Drop Text"));
		host.Run("click Chakra");
		Assert.False(Running);
		host.Run("click Close");
		host.Run("wait 6");
		// In the level, the spell-use hint stops the auto until Spell 1 is clicked. That click
		// ends the hint and stores SPELL_USE_TUTORIAL_SHOWN.
		Assert.True(Running);
		Assert.True(Shown("Use Spell Tutorial"));
		float x = AutoX;
		host.Run("wait 1");
		Assert.Equal(x, AutoX);
		host.Run("click Spell 1");
		Assert.False(Running);
		Assert.Equal(1, PlayerPrefs.GetInt("SPELL_USE_TUTORIAL_SHOWN"));
		host.Run("wait 1");
		Assert.True(AutoX > x + 5f);
	}

	[Fact]
	public void LeavingTheWorkshopEndsItsHintAndASpellJustWonCounts()
	{
		// A just-unlocked spell alone shows the workshop hint. Closing the workshop ends it.
		Host host = World("Town", 1, 3, "SPELL_SHIELD_JUST_UNLOCKED");
		Assert.True(Shown("Drag And Drop Text"));
		host.Run("click Close");
		Assert.False(Running);
		host.Run("wait 1");
		Assert.False(Shown("Drag And Drop Text"));
	}

	[Fact]
	public void ACheckShowsNothingOverARunningHintNorASpellHintWithoutASpell()
	{
		World("Town", 0);
		// Without a spell, the two spell checks start nothing. FIRE_UP then starts, and a
		// SWIPE_UP_DOWN check made while it runs neither replaces it nor marks itself shown.
		GUIController.Instance.TutorialCheck(Step.USE_SPELL);
		GUIController.Instance.TutorialCheck(Step.DRAG_DROP_SPELL);
		Assert.False(Running);
		GUIController.Instance.TutorialCheck(Step.FIRE_UP);
		GUIController.Instance.TutorialCheck(Step.SWIPE_UP_DOWN);
		Assert.Equal(Step.FIRE_UP, Game.Instance.m_Tutorial.m_CurrentTutorial);
		Assert.Equal(0, PlayerPrefs.GetInt("SWIPE_UP_DOWN_TUTORIAL_SHOWN"));
	}

	[Fact]
	public void AnEndlessRunLaysRoadAndObjectsAheadDropsAPowerUpAndSavesTheMeters()
	{
		Host host = World("Infinite", 0, 0);
		Assert.Equal(LevelSelect.eLevels.LEVEL_ENDLESS, Game.Instance.m_Level);
		Vehicle auto = Game.Instance.m_PlayerVehicle;
		// Damage is off and the touch at 900,300 is held, so the run reaches set times and
		// distances before it is released.
		auto.m_TakeDamage = false;
		host.Run("touch 900 300");
		host.Run("wait 23");
		// At 23 s the meter text is the auto's x truncated to an int plus m, and the log records a
		// wood blockade spawned at 230.
		Assert.Equal((int)AutoX + "m", GUIController.Instance.m_MetersCovered.text);
		Assert.Contains("Spawned O_TOWN_WOOD_BLOCKADE at 230", Fresh.Log);
		Transform drops = EndlessManager.s_Instance.m_GamePlayObjects.transform;
		// There is no drop at 23 s and one after 25 s, lying 30 to 60 units ahead of the auto.
		Assert.Equal(0, drops.childCount);
		host.Run("wait 2");
		Assert.Equal(1, drops.childCount);
		Assert.InRange(drops.GetChild(0).position.x - AutoX, 30f, 60f);
		host.Run("wait 10");
		Assert.Contains("Spawned O_COCKROACH at 350", Fresh.Log);
		float roadEnd = float.MinValue;
		// Each road piece is taken to span 100 units from its position. The furthest end must lie
		// more than 90 units past the auto.
		foreach (GameObject road in Object.FindObjectOfType<Ground>().m_Paths) roadEnd = Mathf.Max(roadEnd, road.transform.position.x + 100f);
		Assert.True(roadEnd > AutoX + 90f);

		auto.m_TakeDamage = true;
		host.Run("release");
		// With damage on and the touch released, up to 60 one-second waits let the run end in
		// failure. Meters must be saved within 0.5 of the auto's x, and lives stay 0.
		for (int i = 0; i < 60 && !Game.Instance.m_GameOver; i++) host.Run("wait 1");
		Assert.True(Game.Instance.m_GameFailed);
		host.Run("wait 1");
		Assert.True(Shown("Level Failed Screen"));
		Assert.True(Shown("Endless"));
		Assert.Equal(AutoX, PlayerPrefs.GetFloat("Meters"), 0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("LIVES"));
		// Home returns to Main Menu with ShowLevelSelect at 0.
		host.Run("click Home");
		host.Run("wait 1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowLevelSelect"));
	}

	[Fact]
	public void AnEndlessRunDropsAHealthBoostEveryTwentyFiveSecondsAndAShieldAfterAMinute()
	{
		Host host = World("Infinite", 0, 0);
		Game.Instance.m_PlayerVehicle.m_TakeDamage = false;
		// After 61 s without damage, the drops in order must be two health boosts and then a
		// shield drop.
		host.Run("wait 61");
		Transform drops = EndlessManager.s_Instance.m_GamePlayObjects.transform;
		string[] names = new string[drops.childCount];
		for (int i = 0; i < names.Length; i++) names[i] = drops.GetChild(i).name;
		Assert.Equal(new[] { "Health Boost(Clone)", "Health Boost(Clone)", "Shield Drop(Clone)" }, names);
	}
}
