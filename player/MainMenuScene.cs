// The "Main Menu" scene: the managers, the language pick and the menu's screens (main menu, level select, settings, store, workshop, credits).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using eScreen = ScreenTransitionController.eScreen;

public static partial class Scenes
{
	/// <summary>
	/// Builds the managers first, then the language pick, then the menu and its six screens, all
	/// under one menu object that ends up inactive.
	/// </summary>
	static void BuildMainMenu()
	{
		Build.Add<LocalisationManager>("LocalisationManager");
		Sounds();
		Build.Add<AnalyticsManager>("AnalyticsManager");
		Build.Add<IAPManager>("IAPManager");
		Build.Add<AdManager>("AdManager");
		ZXMLParser parser = Build.Add<ZXMLParser>("Config");
		Config config = parser.gameObject.AddComponent<Config>();
		config.m_XMLParser = parser;
		// The config is loaded online only when the environment variable holds a non-empty URL;
		// otherwise the URL stays empty and nothing is fetched.
		config.m_Url = Environment.GetEnvironmentVariable("GAME_CONFIG_URL") ?? string.Empty;
		if (config.m_Url.Length > 0) config.LoadFromOnline();

		InitialLanguagePick pick = Build.Add<InitialLanguagePick>("Language Pick");
		Transform t = pick.transform;
		pick.m_Title = Lang("Title", t);
		pick.m_Languages = Build.Object("Languages", t).AddComponent<RectTransform>();
		// One image per language, indexed by the language's enum value and named by Title, so that
		// the settings screen can load sprites by these names.
		pick.m_LangaugesList = new Image[(int)LocalisationManager.eLanguages.LANGUAGE_TOTAL];
		for (int i = 0; i < pick.m_LangaugesList.Length; i++) pick.m_LangaugesList[i] = Build.Add<Image>(Title((LocalisationManager.eLanguages)i), pick.m_Languages);
		Build.Button("Previous", t, pick, "PreviousLanguage");
		Build.Button("Next", t, pick, "NextLanguage");
		Build.Button("Close", t, pick, "Hide");

		MainMenuController menu = Build.Add<MainMenuController>("Menu");
		pick.m_MainMenuController = menu;
		menu.m_BlackLayer = Build.Add<Image>("Black Layer", menu.transform);
		// The black layer starts hidden.
		menu.m_BlackLayer.gameObject.SetActive(false);
		// Fill runs before the screens exist, so m_Screens first gets an empty array; it is
		// replaced once the six maps are built below, and the delay set afterwards overrides any
		// placeholder.
		ScreenTransitionController transitions = Build.Fill(menu.gameObject.AddComponent<ScreenTransitionController>());
		transitions.m_TransitionDelay = 0.5f;
		// Each screen is made an inactive child of the menu with a half-second hide delay.
		MainMenu main = Screen<MainMenu>("Main Menu Screen", menu);
		LevelSelect levelSelect = Screen<LevelSelect>("Level Select Screen", menu);
		Settings settings = Screen<Settings>("Settings Screen", menu);
		Store store = Screen<Store>("Store Screen", menu);
		CraftingLab workshop = Screen<CraftingLab>("Workshop Screen", menu);
		Screens credits = Screen<Screens>("Credits Screen", menu);
		transitions.m_Screens = new[] { Map(eScreen.MAIN_MENU, main), Map(eScreen.LEVEL_SELECT, levelSelect), Map(eScreen.SETTINGS, settings),
			Map(eScreen.STORE, store), Map(eScreen.WORK_SHOP, workshop), Map(eScreen.CREDITS, credits) };

		t = main.transform;
		main.m_MainMenuController = menu;
		// The button's image goes into the button field and also becomes the parent of its ring,
		// so each ring sits under its own button.
		main.m_PlayRing = Ring(main.m_PlayButton = Build.Button("Play", t, main, "PlayClicked").image);
		main.m_SettingsRing = Ring(main.m_SettingsButton = Build.Button("Settings", t, levelSelect, "SettingsClicked").image);
		main.m_CloseRing = Ring(main.m_CloseButton = Build.Button("Close", t, main, "CloseClicked").image);
		main.m_VideoButtonRing = Ring(main.m_VideoButton = Build.Button("Story", t, main, "StoryVideoButtonClicked").image);
		main.m_EndlessButton = Build.Button("Endless", t, main, "OnClickInfiniteRunner").image;
		main.m_StoryButton = Build.Add<Image>("Story Panel", t);
		main.m_SamImages = Images("Sam", t);
		main.m_OsaImages = Images("Osa", t);
		// Runs after the fields set above, so only references still unassigned get placeholders.
		Build.Fill(main);

		t = levelSelect.transform;
		WorldMap(levelSelect);
		Build.Button("Home", t, levelSelect, "HomeClicked");
		Build.Button("Settings", t, levelSelect, "SettingsClicked");
		Build.Button("Workshop", t, levelSelect, "WorkshopClicked");
		Build.Button("Story", t, levelSelect, "HitStory");
		Clickable<TotalGearsCounter>("Gears", t, "Clicked");

		t = settings.transform;
		settings.m_Language = Build.Add<Image>("Language", t);
		// Loads one sprite per pick image by that image's name, so the array keeps the language
		// order of m_LangaugesList.
		settings.m_LanguageImages = Array.ConvertAll(pick.m_LangaugesList, image => Resources.Load<Sprite>(image.name));
		Build.Button("Previous", t, settings, "PreviousLanguage");
		Build.Button("Next", t, settings, "NextLanguage");
		settings.m_SoundImage = Build.Button("Sound", t, settings, "ToggleSound").image;
		settings.m_MuteIcon = Resources.Load<Sprite>("Sound Off");
		settings.m_UnmuteIcon = Resources.Load<Sprite>("Sound On");
		// Both the on and off labels are children of the sound button's image, built with their
		// text already set.
		settings.m_OnText = Label("On", settings.m_SoundImage.transform, "On").transform;
		settings.m_OffText = Label("Off", settings.m_SoundImage.transform, "Off").transform;
		Build.Button("Credits", t, settings, "CreditsClicked");
		Build.Button("Close", t, settings, "CloseClicked");
		Lang("Settings Title", t);

		StorePacks(store);

		workshop.m_ItemsStrip = Build.Object("Items", workshop.transform).AddComponent<RectTransform>();
		Build.Button("Close", workshop.transform, workshop, "CloseClicked");
		Build.Fill(workshop);
		Workshop(workshop);
		// The credits screen's Back button goes to the transition controller, not to the screen
		// itself.
		Build.Button("Back", credits.transform, transitions, "ShowPreviousScreen");
		// Deactivating the menu also hides every screen under it.
		menu.gameObject.SetActive(false);
	}

	// The sound manager with its audio sources, its BGM prefab and a clip for every sound the code plays.
	static SoundManager Sounds()
	{
		SoundManager sound = Build.Add<SoundManager>("SoundManager");
		// The manager gets three audio sources of its own, separate from the one on the BGM
		// prefab.
		for (int i = 0; i < 3; i++) sound.gameObject.AddComponent<AudioSource>();
		using (Engine.PrefabScope())
		{
			sound.m_BGMPrefab = Build.Add<BGM>("BGM");
			sound.m_BGMPrefab.m_AudioSource = sound.m_BGMPrefab.gameObject.AddComponent<AudioSource>();
			sound.m_BGMPrefab.m_BGMS = new[] { Resources.Load<AudioClip>("Theme") };
		}
		sound.m_Normal = Resources.Load<AudioMixerSnapshot>("Normal");
		// One database entry per eSounds value, in enum order, with the clip loaded by the value's
		// name and every entry sent to the "Effects" group with the Normal snapshot.
		sound.m_Sounds = Array.ConvertAll((SoundManager.eSounds[])Enum.GetValues(typeof(SoundManager.eSounds)), s => new SoundManager.SoundsDatabase
			{ m_Sound = s, m_AudioClip = Resources.Load<AudioClip>(s.ToString()), m_AudioMixerOuput = Resources.Load<AudioMixerGroup>("Effects"), m_SnapShot = sound.m_Normal });
		return sound;
	}

	// The store's packs, each button wired to the handler it names, with the lives each gives.
	static void StorePacks(Store store)
	{
		Transform t = store.transform;
		// The handler's argument picks the pack: 0 small, 1 medium, 2 unlimited; the lives labels
		// are children of their buttons.
		store.m_SmallPackLivesText = Label("Lives", Build.Button("Small Pack", t, store, "ChargePack", 0).transform);
		store.m_MediumPackLivesText = Label("Lives", Build.Button("Medium Pack", t, store, "ChargePack", 1).transform);
		Build.Button("Unlimited Pack", t, store, "ChargePack", 2);
		store.m_AdsLivesText = Label("Lives", Build.Button("Watch Video", t, store, "WatchVideoAd").transform);
		store.m_AnyPurchase = Build.Add<Image>("Any Purchase", t);
		Build.Button("Close", t, store, "CloseClicked");
	}

	static T Screen<T>(string name, Component parent) where T : Screens
	{
		T screen = Build.Add<T>(name, parent.transform);
		screen.m_HideDelay = 0.5f;
		screen.gameObject.SetActive(false);
		return screen;
	}

	static ScreenTransitionController.ScreensMap Map(eScreen type, Screens screen)
	{
		// The map holds the screen's GameObject, not its script.
		return new ScreenTransitionController.ScreensMap { m_ScreenType = type, m_Screen = screen.gameObject };
	}

	// A button whose own script takes its click.
	static T Clickable<T>(string name, Transform parent, string handler) where T : Component
	{
		GameObject go = Build.Object(name, parent);
		T script = go.AddComponent<T>();
		go.AddComponent<Image>();
		go.AddComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(script, handler);
		return script;
	}

	// An image that shows its art in the current language: sprites named after it and each language.
	static LanguageChanger Lang(string name, Transform parent)
	{
		GameObject go = Build.Object(name, parent);
		go.AddComponent<Image>();
		LanguageChanger changer = go.AddComponent<LanguageChanger>();
		changer.m_MatterItemsCollection = new LanguageChanger.MatterItemsCollection[(int)LocalisationManager.eLanguages.LANGUAGE_TOTAL];
		// One entry per language, each holding the sprite named after the image and the language:
		// Lang("Title", t) loads "Title Tamil" for LANGUAGE_TAMIL.
		for (int i = 0; i < changer.m_MatterItemsCollection.Length; i++)
			changer.m_MatterItemsCollection[i] = new LanguageChanger.MatterItemsCollection { m_Langugage = (LocalisationManager.eLanguages)i,
				m_MatterItem = Resources.Load<Sprite>(name + " " + Title((LocalisationManager.eLanguages)i)), m_MatterItems = new Sprite[0] };
		return changer;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		GameObject go = Build.Object(name, parent);
		go.AddComponent<RectTransform>();
		Text label = go.AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Ring(Image button) { return Build.Add<Image>("Ring", button.transform); }

	static Image[] Images(string name, Transform parent)
	{
		// Always four images, named with the index appended: "Sam0" to "Sam3".
		Image[] images = new Image[4];
		for (int i = 0; i < images.Length; i++) images[i] = Build.Add<Image>(name + i, parent);
		return images;
	}

	// An enum value as a player reads it: LANGUAGE_TAMIL is "Tamil", SPELL_CHAIN_GUN "Chain Gun", LEVEL_TOWN "Town".
	static string Title(Enum value)
	{
		string s = value.ToString();
		// Keeps what follows the first underscore: SPELL_CHAIN_GUN has its first underscore at
		// index 5, leaving CHAIN_GUN, then "chain gun", then "Chain Gun". A name with no
		// underscore has IndexOf -1, so the whole name is kept.
		return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(s.Substring(s.IndexOf('_') + 1).Replace('_', ' ').ToLowerInvariant());
	}
}
