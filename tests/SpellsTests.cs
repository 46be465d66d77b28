/*
 * Tests spells from the workshop into the level: slot choices saved as SLOT_n prefs, lock display,
 * spell buttons, the effect of each spell kind, the bomber gun, and unlocking a spell by
 * completing a level. Town prepares a fresh save with a level index, three lives, the spell-use
 * hint marked shown and any unlock flags, then plays Town with the workshop open. Within polls a
 * condition in 0.1 s waits up to a limit. Target builds a trigger enemy at an offset from the
 * auto.
 */
using System;
using UnityEngine;
using Xunit;
using eSpells = SpellManager.eSpells;

public class SpellsTests
{
	static bool Shown(string name) { return Host.FindActive(name) != null; }

	/// <summary>
	/// A spell item counts as locked when its Lock child is active.
	/// </summary>
	static bool Locked(string spell) { return Host.FindActive(spell).transform.Find("Lock").gameObject.activeSelf; }

	/// <summary>
	/// Clickable reads the interactable flag of the item's UI Button.
	/// </summary>
	static bool Clickable(string name) { return Host.FindActive(name).GetComponent<UnityEngine.UI.Button>().interactable; }

	// Town at the given level with these flags set (spells unlocked), the workshop open before the level.
	static Host Town(int level, params string[] flags)
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelIndex", level);
		PlayerPrefs.SetInt("LevelLoad", 1);
		PlayerPrefs.SetInt("LIVES", 3);
		// Marking the spell-use hint as shown keeps it from halting the level in these tests.
		PlayerPrefs.SetInt("SPELL_USE_TUTORIAL_SHOWN", 1);
		foreach (string flag in flags) PlayerPrefs.SetInt(flag, 1);
		Host host = Fresh.Play("Town", true);
		host.Run("wait 1.5");
		return host;
	}

	static bool Within(Host host, float seconds, Func<bool> seen)
	{
		// Time moves in 0.1 s steps until seen holds or the limit passes, so a 3 s limit allows at
		// most 30 waits. The final call gives the result, and false means the condition never
		// held.
		for (float t = 0f; t < seconds && !seen(); t += 0.1f) host.Run("wait 0.1");
		return seen();
	}

	[Fact]
	public void TheWorkshopPutsUnlockedSpellsInSlotsAndTheLevelStartsWithThemOnTheButtons()
	{
		Host host = Town(1, "SPELL_CHAKRA_UNLOCKED", "SPELL_SHIELD_UNLOCKED");
		// Only the flagged spells are unlocked. Wave and Triple Fire stay locked.
		Assert.False(Locked("Chakra") || Locked("Shield"));
		Assert.True(Locked("Wave") && Locked("Triple Fire"));
		// With Slot 3 selected, Shield lands in SLOT_2. Chakra, picked next, lands in SLOT_0.
		host.Run("click Slot 3");
		host.Run("click Shield");
		host.Run("click Chakra");
		Assert.Equal((int)eSpells.SPELL_SHIELD, PlayerPrefs.GetInt("SLOT_2"));
		Assert.Equal((int)eSpells.SPELL_CHAKRA, PlayerPrefs.GetInt("SLOT_0"));
		// A placed spell's icon leaves the store item and appears under the slot.
		Assert.Null(Host.FindActive("Shield").transform.Find("Icon"));
		Assert.NotNull(Host.FindActive("Slot 3").transform.Find("Spell").Find("Icon"));
		host.Run("click Close");
		host.Run("wait 1");
		Assert.False(Shown("Workshop Screen"));
		SpellButton[] buttons = SpellManager.Instance.m_SpellButtons;
		Assert.Equal(eSpells.SPELL_CHAKRA, buttons[0].m_Spell);
		Assert.Equal(eSpells.SPELL_SHIELD, buttons[2].m_Spell);
		// Buttons follow slots: Spell 1 and Spell 3 are shown, and Spell 2 for the empty slot is
		// not.
		Assert.True(Shown("Spell 1") && Shown("Spell 3") && !Shown("Spell 2"));
	}

	// The Main Menu's workshop, reached from the level select, holds to the same rules.
	[Fact]
	public void AClosedSlotGivesItsSpellBackAndALockedSpellCannotBePicked()
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("FirstTime", 1);
		// The unlock key is the enum name followed by _UNLOCKED.
		PlayerPrefs.SetInt(eSpells.SPELL_CHAKRA + "_UNLOCKED", 1);
		Host host = Fresh.Play("Main Menu", true);
		host.Run("click Close");
		host.Run("wait 3");
		host.Run("click Play");
		host.Run("wait 1");
		host.Run("click Workshop");
		host.Run("wait 1.5");
		// Wave is locked, so clicking it leaves SLOT_0 unset (the -1 default) and Wave stays
		// clickable.
		host.Run("click Wave");
		Assert.Equal(-1, PlayerPrefs.GetInt("SLOT_0", -1));
		Assert.True(Clickable("Wave"));
		// Chakra takes SLOT_0, and its item stops being clickable while it is placed.
		host.Run("click Chakra");
		Assert.Equal(0, PlayerPrefs.GetInt("SLOT_0"));
		Assert.False(Clickable("Chakra"));
		// Closing slot 1 gives the spell back. SLOT_0 becomes -1, Chakra is clickable with its
		// icon again, and the close button hides.
		host.Run("click Close Slot 1");
		host.Run("wait 0.5");
		Assert.Equal(-1, PlayerPrefs.GetInt("SLOT_0"));
		Assert.True(Clickable("Chakra"));
		Assert.False(Shown("Close Slot 1"));
		Assert.NotNull(Host.FindActive("Chakra").transform.Find("Icon"));
		host.Run("click Chakra");
		Assert.Equal(0, PlayerPrefs.GetInt("SLOT_0"));
		host.Run("click Close");
		host.Run("wait 1.5");
		Assert.True(Shown("Level Select Screen") && !Shown("Workshop Screen"));
	}

	[Fact]
	public void ASpellButtonCastsItsSpellOnceAndTheSpellPacksUpAfterItsTime()
	{
		Host host = Town(1, "SPELL_SHIELD_UNLOCKED");
		host.Run("click Shield");
		host.Run("click Close");
		host.Run("wait 4");
		// Spell 1 puts a shield on the player's vehicle. After 10 s the log shows it packed up and
		// the shield is gone, and a second click casts nothing.
		host.Run("click Spell 1");
		host.Run("wait 0.5");
		Vehicle auto = Game.Instance.m_PlayerVehicle;
		Assert.NotNull(auto.transform.Find("Shield(Clone)"));
		Assert.True(auto.m_ShieldOn && SpellManager.Instance.isSpellOn(eSpells.SPELL_SHIELD));
		host.Run("wait 10");
		Assert.Contains("Pack Up SPELL_SHIELD", Fresh.Log);
		Assert.Null(auto.transform.Find("Shield(Clone)"));
		Assert.False(auto.m_ShieldOn || SpellManager.Instance.isSpellOn(eSpells.SPELL_SHIELD));
		host.Run("click Spell 1");
		host.Run("wait 0.5");
		Assert.Null(auto.transform.Find("Shield(Clone)"));
	}

	// An enemy standing where a spell reaches, by the auto that stands still.
	static Enemy Target(float x, float y)
	{
		// The target is tagged and layered Enemy, with a 1 by 3 trigger box, a kinematic body and
		// the cockroach ID, and it is activated before it is returned.
		GameObject go = new GameObject("Target");
		go.tag = "Enemy";
		go.layer = LayerMask.NameToLayer("Enemy");
		go.transform.position = Game.Instance.m_PlayerVehicle.transform.position + new Vector3(x, y, 0f);
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(1f, 3f);
		box.isTrigger = true;
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		go.AddComponent<ObjectIDCard>().m_ObjectID = DynamicLoader.eObjectName.O_COCKROACH;
		Enemy enemy = go.AddComponent<Enemy>();
		enemy.Activate();
		return enemy;
	}

	[Fact]
	public void EverySpellKindCastInALevelHasItsOwnEffect()
	{
		Host host = Town(1);
		host.Run("click Close");
		host.Run("wait 1");
		Vehicle auto = Game.Instance.m_PlayerVehicle;
		// The auto is stopped so that each row's offset stays a fixed distance from it.
		auto.StopMovement();
		SpellButton button = SpellManager.Instance.m_SpellButtons[0];
		Enemy target = null;
		Func<bool> dead = () => target.m_Dead;
		// Each row gives a spell, the target's offset, and what shows the spell worked. Most rows
		// expect a dead target. Two rows expect health above 50, slow motion expects a time scale
		// of 0.5, and the diamond gun expects a disabled but living target. Rows with y 10 put the
		// target far above the auto.
		var kinds = new (eSpells spell, float x, float y, Func<bool> seen)[] {
			(eSpells.SPELL_CHAKRA, 3f, 1f, dead),
			(eSpells.SPELL_WAVE, 12f, 1f, () => dead() && SpellManager.Instance.isSpellOn(eSpells.SPELL_WAVE)),
			(eSpells.SPELL_CHAIN_GUN, 11f, 1.5f, dead),
			(eSpells.SPELL_COMPANION, 6f, 1.5f, dead),
			(eSpells.SPELL_DIAMOND_GUN, 6f, 1f, () => !target.enabled && !target.m_Dead),
			(eSpells.SPELL_FIXIT, 0f, 10f, () => auto.m_Health > 50),
			(eSpells.SPELL_GAS_PIPE, 4f, 1f, dead),
			(eSpells.SPELL_HEALTH_MACHINE, 0f, 10f, () => auto.m_Health > 50),
			(eSpells.SPELL_JETPACK, 5f, 1f, dead),
			(eSpells.SPELL_MAGNETO, 8f, 3f, () => dead() && target.transform.position.x - auto.transform.position.x < 4.5f),
			(eSpells.SPELL_RADAR, 14f, 1f, dead),
			(eSpells.SPELL_SHIELD, 2.2f, 1f, () => dead() && auto.m_ShieldOn),
			(eSpells.SPELL_SLOW_MOTION, 0f, 10f, () => Time.timeScale == 0.5f),
			(eSpells.SPELL_TECHIES, 6f, 2f, dead),
			(eSpells.SPELL_TRIPLE_FIRE, 6f, 2.2f, dead),
		};
		// The table must hold one row for each kind counted by SPELL_TOTAL.
		Assert.Equal((int)eSpells.SPELL_TOTAL, kinds.Length);
		foreach (var kind in kinds)
		{
			// Health is reset to 50 before each cast so the health checks start from the same
			// value.
			auto.m_Health = 50;
			target = Target(kind.x, kind.y);
			button.m_Spell = kind.spell;
			// Button 0 is reassigned and refreshed, so a click on Spell 1 casts that row's spell.
			SpellManager.Instance.RefreshSpellButtons();
			host.Run("click Spell 1");
			Assert.True(Within(host, 3f, kind.seen), kind.spell + " had no effect");
			// RemoveAllSpellsNow must undo lasting effects so rows stay independent: a quarter
			// second later the time scale is 1 and the shield is off.
			SpellManager.Instance.RemoveAllSpellsNow();
			UnityEngine.Object.Destroy(target.gameObject);
			host.Run("wait 0.25");
			Assert.Equal(1f, Time.timeScale);
			Assert.False(auto.m_ShieldOn);
		}
	}

	static void CompleteTownLevel1(Host host)
	{
		host.Run("click Close");
		host.Run("wait 1");
		// This helper completes level 1 by closing the workshop and calling Gameover(false).
		Game.Instance.Gameover(false);
	}

	[Fact]
	public void TheBomberGunTurnsToItsEnemyAndDropsOneBomb()
	{
		Host host = Town(1);
		host.Run("click Close");
		Bomb bomb;
		// The bomb is built inside a prefab scope with gravity off and becomes the gun's template.
		using (Engine.PrefabScope())
		{
			bomb = new GameObject("Bomb").AddComponent<Bomb>();
			bomb.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
		}
		BomberGun gun = new GameObject("Bomber Gun").AddComponent<BomberGun>();
		gun.m_BombPrefab = bomb;
		// The enemy sits 10 units straight below the gun, so turning to it means a z rotation of
		// 270 degrees. After 0.2 s the gun is free again and one Bomb exists.
		gun.transform.position = new Vector3(0f, 40f, 0f);
		Enemy enemy = new GameObject("Enemy").AddComponent<Enemy>();
		enemy.transform.position = new Vector3(0f, 30f, 0f);
		gun.AttackEnemy(enemy);
		host.Run("wait 0.2");
		Assert.True(gun.m_Free);
		Assert.Equal(270f, gun.transform.rotation.eulerAngles.z, 1);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<Bomb>());
	}

	[Fact]
	public void CompletingALevelPopsItsSpellUpAndTheNextWorkshopHasItUnlocked()
	{
		Host host = Town(1);
		CompleteTownLevel1(host);
		// Completing level 1 must show a Spell Unlocked pop-up naming Wave within 8 s.
		Assert.True(Within(host, 8f, () => Shown("Spell Unlocked")));
		Assert.Equal("Wave", Host.FindActive("Spell Name").GetComponent<UnityEngine.UI.Text>().text);
		// Replaying with the kept save starts at level index 2. Wave is unlocked with an
		// UnlockSprite invoke pending, and it can be slotted.
		host = Fresh.Play("Town", true);
		host.Run("wait 1.5");
		Assert.Equal(2, Game.Instance.m_CurrentLevelIndex);
		Assert.False(Locked("Wave"));
		Assert.True(Host.FindActive("Wave").GetComponent<StoreItem>().IsInvoking("UnlockSprite"));
		host.Run("click Wave");
		Assert.Equal((int)eSpells.SPELL_WAVE, PlayerPrefs.GetInt("SLOT_0"));
	}

	// A player who has seen the pop-up and the workshop's unlock sequence once replays the level.
	[Fact]
	public void TheUnlockPopUpAndTheWorkshopsUnlockSequencePlayOnlyOnce()
	{
		// With all three Wave flags set, no unlock animation is pending, no pop-up appears within
		// 8 s of completion, and the game goes straight to Loading.
		Host host = Town(1, "SPELL_WAVE_JUST_UNLOCKED", "SPELL_WAVE_UNLOCKED", "SPELL_WAVE_WORKSHOP_UNLOCKED");
		Assert.False(Locked("Wave"));
		Assert.False(Host.FindActive("Wave").GetComponent<StoreItem>().IsInvoking("UnlockSprite"));
		CompleteTownLevel1(host);
		Assert.False(Within(host, 8f, () => Shown("Spell Unlocked")));
		Assert.Equal("Loading", Application.loadedLevelName);
	}
}
