/*
 * Walks from the main menu to the level select, and on to the store, with chosen saved ints, then
 * checks which levels load, the lives check, purchases, the battery widget and navigation.
 * LevelSelect seeds the prefs on a fresh folder, plays Main Menu keeping them, then goes through
 * Close, a three-second wait and Play. Store adds a click on Town 0 and expects the store to show
 * in place of the level select. UnityPurchasing.answerPaid decides whether a purchase is paid.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class LevelSelectTests
{
	static bool Shown(string name) { return Host.FindActive(name) != null; }

	/// <summary>
	/// Text of the first Text component under the active Battery object.
	/// </summary>
	static string Battery() { return Host.FindActive("Battery").GetComponentInChildren<UnityEngine.UI.Text>().text; }

	// A returning player (the level select seen once) with the given saves: main menu, Play, the level select.
	static Host LevelSelect(params (string key, int value)[] prefs)
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("FirstTime", 1);
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Host host = Fresh.Play("Main Menu", true);
		host.Run("click Close");
		host.Run("wait 3");
		host.Run("click Play");
		host.Run("wait 1");
		Assert.True(Shown("Level Select Screen"));
		return host;
	}

	static Host Store(params (string key, int value)[] prefs)
	{
		Host host = LevelSelect(prefs);
		// Callers pass LIVES 0, so Town 0 opens the store in place of loading.
		host.Run("click Town 0");
		host.Run("wait 1");
		Assert.True(Shown("Store Screen") && !Shown("Level Select Screen"));
		return host;
	}

	[Fact]
	public void AnUnlockedLevelLoadsLoadingWithItsIndexALockedOneDoesNothing()
	{
		Host host = LevelSelect(("LIVES", 3));
		Assert.True(Host.FindActive("Town 0").GetComponent<UnityEngine.UI.Button>().interactable);
		Assert.NotNull(Host.FindActive("Town 0").transform.Find("Level Rings(Clone)"));
		// Town 1 is still locked, so clicking it leaves the Main Menu scene loaded.
		host.Run("click Town 1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		PlayerPrefs.SetInt("LEVEL_TOWN_1_UNLOCKED", 1);
		// Home, then the same route as LevelSelect, brings the level select back after the unlock.
		host.Run("click Home");
		host.Run("click Close");
		host.Run("wait 3");
		host.Run("click Play");
		host.Run("wait 1");
		host.Run("click Town 1");
		Assert.Equal("Loading", Application.loadedLevelName);
		// Loading stores the level index and the world, and leaves the three lives untouched.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelIndex"));
		Assert.Equal((int)global::LevelSelect.eLevels.LEVEL_TOWN, PlayerPrefs.GetInt("LevelLoad"));
		Assert.Equal(3, PlayerPrefs.GetInt("LIVES"));
	}

	[Fact]
	public void WithNoLivesALevelOpensTheStoreWithConfigPackSizesAndCloseReturns()
	{
		Host host = Store(("LIVES", 0));
		Assert.Equal("10", Host.FindActive("Small Pack").GetComponentInChildren<UnityEngine.UI.Text>().text);
		Assert.Equal("25", Host.FindActive("Medium Pack").GetComponentInChildren<UnityEngine.UI.Text>().text);
		// The store shows packs of 10 and 25 and one life for a video; the Any Purchase banner
		// shows while ads are on.
		Assert.Equal("1", Host.FindActive("Watch Video").GetComponentInChildren<UnityEngine.UI.Text>().text);
		Assert.True(Shown("Any Purchase"));
		host.Run("click Close");
		host.Run("wait 1");
		Assert.True(Shown("Level Select Screen") && !Shown("Store Screen"));
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void UnpaidPurchasesAddNothingAndSayTheyFailed()
	{
		Host host = Store(("LIVES", 0));
		// answerPaid is false here, so each of the three purchases logs a failure and sets no
		// prefs.
		foreach (string pack in new[] { "Small Pack", "Medium Pack", "Unlimited Pack" }) host.Run("click " + pack);
		Assert.Equal(0, PlayerPrefs.GetInt("LIVES"));
		Assert.False(PlayerPrefs.HasKey("CHARGE_UNLIMITED") || PlayerPrefs.HasKey("DISABLED_ADS"));
		Assert.Equal(3, Regex.Matches(Fresh.Log, "Purchase of charge_pack_\\w+ failed").Count);
	}

	[Fact]
	public void PaidPurchasesAddTheirLivesUnlimitedChargeAndDisableAds()
	{
		Host host = Store(("LIVES", 0));
		// finally sets answerPaid back, so later tests buy unpaid.
		UnityPurchasing.answerPaid = true;
		try
		{
			host.Run("click Small Pack");
			Assert.Equal(10, PlayerPrefs.GetInt("LIVES"));
			Assert.Equal(1, PlayerPrefs.GetInt("DISABLED_ADS"));
			host.Run("click Medium Pack");
			// 0 + 10 + 25 gives 35; the small pack also disabled ads.
			Assert.Equal(35, PlayerPrefs.GetInt("LIVES"));
			host.Run("click Unlimited Pack");
			Assert.Equal(1, PlayerPrefs.GetInt("CHARGE_UNLIMITED"));
		}
		finally { UnityPurchasing.answerPaid = false; }
		host.Run("click Close");
		host.Run("wait 1");
		Assert.Equal("∞", Battery());
	}

	[Fact]
	public void AWatchedVideoAddsFreeVideoLivesAndTheWidgetShowsThem()
	{
		Host host = Store(("LIVES", 0));
		host.Run("click Watch Video");
		// A watched video adds one life to 0.
		Assert.Equal(1, PlayerPrefs.GetInt("LIVES"));
		host.Run("click Close");
		host.Run("wait 1");
		Assert.Equal("1", Battery());
	}

	[Fact]
	public void UnlimitedChargePassesTheLivesCheck()
	{
		// No lives but unlimited charge: the battery shows ∞ and Town 0 still loads.
		Host host = LevelSelect(("LIVES", 0), ("CHARGE_UNLIMITED", 1));
		Assert.Equal("∞", Battery());
		host.Run("click Town 0");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void AfterAnEndlessRunTheLevelSelectOpensOnItAndEndlessPassesTheLivesCheck()
	{
		// A saved endless LevelLoad opens the map on Endless 0, which loads with no lives.
		Host host = LevelSelect(("LIVES", 0), ("LevelLoad", (int)global::LevelSelect.eLevels.LEVEL_ENDLESS), ("LEVEL_ENDLESS_0_UNLOCKED", 1));
		Assert.NotNull(Host.FindActive("Endless 0").transform.Find("Level Rings(Clone)"));
		host.Run("click Endless 0");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void DisabledAdsHidesTheStoreBannerAndTheBatteryOpensTheStore()
	{
		Host host = LevelSelect(("LIVES", 2), ("DISABLED_ADS", 1));
		host.Run("click Battery");
		host.Run("wait 1");
		Assert.True(Shown("Store Screen"));
		Assert.False(Shown("Any Purchase"));
	}

	[Fact]
	public void ASwipeScrollsTheMapAndEscapeGoesHome()
	{
		Host host = LevelSelect();
		Transform map = Host.FindActive("Map").transform;
		// A drag of 40 pixels to the left and then a release; the map must end at the x given
		// below.
		foreach (string step in new[] { "touch 640 360", "drag 620 360", "drag 600 360", "release", "wait 0.1" }) host.Run(step);
		Assert.Equal(-100f - 200f - 400f, map.localPosition.x, 3);
		host.Run("key Escape");
		host.Run("wait 0.5");
		Assert.True(Shown("Language Pick") && !Shown("Level Select Screen"));
		// Main Menu was loaded twice: once at the start and once after Escape.
		Assert.Equal(2, Regex.Matches(Fresh.Log, "Loaded scene: Main Menu").Count);
	}

	[Fact]
	public void StoryLoadsTheInbetweens()
	{
		Host host = LevelSelect();
		host.Run("click Story");
		Assert.Equal("Inbetweens", Application.loadedLevelName);
		// Story also marks itself as played.
		Assert.Equal(1, PlayerPrefs.GetInt("Story Played"));
	}
}
