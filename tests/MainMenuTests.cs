/*
 * Checks the main menu scene: the first-run language pick, Play, settings for sound and language,
 * quitting and a second run, and the ShowLevelSelect path. MainMenu plays the scene and closes the
 * language pick. SettingsOpen builds on it and asserts that the settings screen is up. Results are
 * read from PlayerPrefs, LocalisationManager, AudioListener.volume and which named objects are
 * active.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static bool Shown(string name) { return Host.FindActive(name) != null; }

	// The language pick closed as it comes, then the main menu up.
	static Host MainMenu(bool keepData = false)
	{
		Host host = Fresh.Play("Main Menu", keepData);
		host.Run("click Close");
		// Three seconds let the pick's closing finish before any menu button is clicked.
		host.Run("wait 3");
		return host;
	}

	static Host SettingsOpen()
	{
		Host host = MainMenu();
		host.Run("click Settings");
		host.Run("wait 1");
		Assert.True(Shown("Settings Screen"));
		return host;
	}

	[Fact]
	public void LanguagePickSavesTheChoiceAndOpensTheMainMenu()
	{
		Host host = Fresh.Play("Main Menu");
		host.Run("wait 1");
		Assert.True(Shown("Malayalam"));
		// Next, Next, Previous ends one step past the first language, so Close saves index 1,
		// which is expected to be Tamil.
		foreach (string button in new[] { "Next", "Next", "Previous", "Close" }) host.Run("click " + button);
		Assert.Equal(1, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal(LocalisationManager.eLanguages.LANGUAGE_TAMIL, LocalisationManager.Instance.m_CurrentLanguage);
		host.Run("wait 3");
		Assert.False(Shown("Language Pick"));
		Assert.True(Shown("Play") && Shown("Settings") && Shown("Close"));
		// Story is not among the buttons on a first run.
		Assert.False(Shown("Story"));
	}

	[Fact]
	public void PlayOnAFirstRunStartsWithConfigLivesAndLoadsTheFirstLevel()
	{
		Host host = MainMenu();
		// An empty Loading scene is registered if it is absent, so Play has a scene to switch to.
		if (!Engine.HasScene("Loading")) Engine.RegisterScene("Loading", () => { });
		host.Run("click Play");
		Assert.Equal("Loading", Application.loadedLevelName);
		// A first Play stores 5 lives, level index 0 and LevelLoad 1. The -1 default tells an
		// unset index apart from a stored 0.
		Assert.Equal(5, PlayerPrefs.GetInt("LIVES"));
		Assert.Equal(0, PlayerPrefs.GetInt("LevelIndex", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelLoad"));
		Assert.DoesNotContain("Exception", Fresh.Log);
	}

	[Fact]
	public void SettingsSoundStartsOnAndTogglesTheListenerThenCreditsAndCloseReturn()
	{
		Host host = SettingsOpen();
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		host.Run("click Sound");
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		// Sound off sets the listener volume to 0 and sound on sets it to 1, alongside the SOUND
		// pref.
		Assert.Equal(0f, AudioListener.volume);
		host.Run("click Sound");
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal(1f, AudioListener.volume);
		host.Run("click Credits");
		host.Run("wait 1");
		Assert.True(Shown("Credits Screen") && !Shown("Settings Screen"));
		host.Run("click Back");
		host.Run("wait 1");
		host.Run("click Close");
		host.Run("wait 1");
		Assert.True(Shown("Main Menu Screen") && !Shown("Settings Screen"));
	}

	[Fact]
	public void SettingsNextLanguageSavesAndShowsIt()
	{
		Host host = SettingsOpen();
		host.Run("click Next");
		// One Next from English saves 1 and swaps both the language sprite and the title sprite to
		// their Tamil versions.
		Assert.Equal(1, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal("Tamil", Host.FindActive("Language").GetComponent<UnityEngine.UI.Image>().sprite.name);
		Assert.Equal("Settings Title Tamil", Host.FindActive("Settings Title").GetComponent<UnityEngine.UI.Image>().sprite.name);
	}

	[Fact]
	public void SettingsLanguageWrapsAtBothEnds()
	{
		Host host = SettingsOpen();
		// From the first language, Previous wraps to Malayalam, and Next from there wraps back to
		// English.
		host.Run("click Previous");
		Assert.Equal((int)LocalisationManager.eLanguages.LANGUAGE_MALAYALAM, PlayerPrefs.GetInt("LANGUAGE"));
		host.Run("click Next");
		Assert.Equal((int)LocalisationManager.eLanguages.LANGUAGE_ENGLISH, PlayerPrefs.GetInt("LANGUAGE"));
	}

	[Fact]
	public void CloseQuitsAndTheNextRunKeepsTheSettings()
	{
		Host host = Fresh.Play("Main Menu");
		// Next on the language pick stores language 1. Sound is then turned off and LIVES is set
		// to 3 by hand.
		host.Run("click Next");
		host.Run("click Close");
		host.Run("wait 3");
		host.Run("click Settings");
		host.Run("wait 1");
		host.Run("click Sound");
		PlayerPrefs.SetInt("LIVES", 3);
		host.Run("click Close");
		host.Run("wait 1");
		host.Run("click Close");
		Assert.True(host.Finished && Application.quitRequested);
		// Before the second run, the data path is reassigned to its current value. MainMenu(true)
		// keeps the saved data, so language, sound and lives must survive the quit.
		Application.persistentDataPath = Application.persistentDataPath;
		MainMenu(true);
		Assert.Equal(1, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal(3, PlayerPrefs.GetInt("LIVES"));
	}

	[Fact]
	public void ShowLevelSelectOpensTheLevelSelectOnce()
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("ShowLevelSelect", 1);
		Host host = MainMenu(true);
		// With the flag set, the menu opens on Level Select instead of the main screen and deletes
		// the key, so this happens once.
		Assert.True(Shown("Level Select Screen") && !Shown("Main Menu Screen"));
		Assert.False(PlayerPrefs.HasKey("ShowLevelSelect"));
		// Home, then Close and a three-second wait, lead back to the main menu screen.
		host.Run("click Home");
		host.Run("click Close");
		host.Run("wait 3");
		Assert.True(Shown("Main Menu Screen") && !Shown("Level Select Screen"));
	}
}
