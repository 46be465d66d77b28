// The world scenes ("Town", "Ocean", "Forest", "City", "Sky" and "Infinite"): a level of the world with its auto, its level data,
// the HUD and the in-game screens (workshop, pause, failed, the level select map for a completed level, store).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using eScreen = ScreenTransitionController.eScreen;
using Kind = DynamicLoader.eObjectName;

public static partial class Scenes
{
	/// <summary>
	/// The six world names. BuildWorld compares its argument against "Town" and "Infinite" by these
	/// exact strings, so a name changed here must also be changed in those checks.
	/// </summary>
	public static readonly string[] Worlds = { "Town", "Ocean", "Forest", "City", "Sky", "Infinite" };

	/// <summary>
	/// Each step adds objects and wires them to the ones made before it, so the order matters. The
	/// auto, gun and bullet template must exist before the camera follows the auto. The background
	/// layers are made before PartInfo and Hazards take them. The loader and collector come before
	/// Hazards. The canvas and screens come before the last helpers, which take the spell manager,
	/// workshop, game, ground and failed screen.
	/// </summary>
	static void BuildWorld(string world)
	{
		// Only the localisation manager is guarded by an existing-instance check. Every other
		// manager here is added each time a world is built.
		if (LocalisationManager.Instance == null) Build.Add<LocalisationManager>("LocalisationManager");
		Build.Add<AnalyticsManager>("AnalyticsManager");
		Build.Add<IAPManager>("IAPManager");
		Build.Add<AdManager>("AdManager");
		ZXMLParser parser = Build.Add<ZXMLParser>("Config");
		// Config gets the parser it sits beside, so both share one GameObject.
		parser.gameObject.AddComponent<Config>().m_XMLParser = parser;
		Build.Add<EventSystem>("EventSystem");

		GameObject auto = Build.Object("Auto");
		auto.tag = "Auto";
		auto.layer = LayerMask.NameToLayer("Auto");
		Vehicle vehicle = auto.AddComponent<Vehicle>();
		// The 3 by 2 solid box is offset up by 1, so it spans from the auto's origin to 2 units
		// above it rather than being centred on it.
		Box(auto, 3f, 2f, false).offset = new Vector2(0f, 1f);
		// The body is kinematic, so forces and gravity do not move it. Its position comes only
		// from code.
		auto.AddComponent<Rigidbody2D>().isKinematic = true;
		GunConnector connector = auto.AddComponent<GunConnector>();
		vehicle.m_AutoTop = Build.Object("Auto Top", auto.transform);
		Gun gun = Build.Add<Gun>("Gun", vehicle.m_AutoTop.transform);
		// The gun sits 0.5 ahead of and 1.5 above the auto top. The muzzle is one more unit along
		// the gun's local x axis, so it spawns shots at (1.5, 1.5) in auto-top space while the gun
		// is unrotated.
		gun.transform.localPosition = new Vector3(0.5f, 1.5f, 0f);
		gun.m_RunFireSpawnPosition = Build.Object("Muzzle", gun.transform).transform;
		gun.m_RunFireSpawnPosition.localPosition = new Vector3(1f, 0f, 0f);
		gun.m_MuzzleFlash = Build.Add<ParticleSystem>("Muzzle Flash", gun.m_RunFireSpawnPosition);
		// Objects built inside these scopes are the ones assigned to prefab fields: the player
		// bullet here, and later the enemy egg, the effects, the streak pieces, the score and
		// spawn text, and the hazards.
		using (Engine.PrefabScope())
		{
			Bullet bullet = Build.Add<Bullet>("Bullet");
			bullet.gameObject.layer = LayerMask.NameToLayer("PlayerBullet");
			bullet.m_ImpulseForce = 50f;
			Box(bullet.gameObject, 0.3f, 0.3f, true);
			// Zero gravity keeps the bullet on the straight line of its 50 impulse instead of
			// arcing down.
			bullet.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
			gun.m_BulletPrefab = Build.Fill(bullet);
		}
		Build.Fill(gun);

		GameObject cam = Build.Object("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<AspectRatioFixer>();
		SmoothFollow2DInGame follow = cam.AddComponent<SmoothFollow2DInGame>();
		follow.m_Target = auto.transform;
		follow.m_DeltaDistanceX = 6f;
		// Both bounds are children of the camera, so they stay 18 units either side of it as it
		// follows the auto. The right one is kept for the game.
		Bound("Bounds Left", cam.transform, -18f);
		BoxCollider2D right = Bound("Bounds Right", cam.transform, 18f);
		SpriteRenderer[] layers = new SpriteRenderer[3];
		// Three layers move toward x = -40 and loop, at speeds i + 1. Layer 0 moves at 1, layer 1
		// at 2 and layer 2 at 3, which gives a parallax effect. Layer 0 is also the one passed to
		// Hazards below.
		for (int i = 0; i < layers.Length; i++)
		{
			SpriteMover mover = Build.Add<SpriteMover>("Background " + i, cam.transform);
			mover.m_Loop = true;
			mover.m_MoveSpeed = i + 1f;
			mover.m_DestinationX = -40f;
			layers[i] = mover.gameObject.AddComponent<SpriteRenderer>();
		}

		SpriteLooper looper = Build.Add<SpriteLooper>("Foreground", cam.transform);
		looper.m_FollowObject = auto.gameObject;
		for (int i = 0; i < 3; i++)
		{
			// Each set's 20 by 1 box is disabled, so it never collides. The looper is handed only
			// the set's SpriteRenderer.
			BoxCollider2D size = Box(Build.Object("Set " + i, looper.transform), 20f, 1f, true);
			size.enabled = false;
			looper.m_SpriteSets.Add(size.gameObject.AddComponent<SpriteRenderer>());
		}

		GameObject controls = Build.Object("Controls", cam.transform);
		controls.AddComponent<RectTransform>();
		// The controls are placed 10 units in front of the camera and scaled by 1/40. A control
		// that is 40 units wide in its own space is therefore 1 world unit wide.
		controls.transform.localPosition = new Vector3(0f, 0f, 10f);
		controls.transform.localScale = Vector3.one / 40f;
		Controller controller = controls.AddComponent<Controller>();
		controller.m_Gun = gun;
		Build.Fill(controller);
		// The joystick drives the same GunConnector that sits on the auto.
		Build.Add<JoystickController>("Joystick").m_GunConnector = connector;
		GunJoyStick stick = Build.Add<GunJoyStick>("Gun Stick");
		Box(stick.gameObject, 4f, 4f, true);
		// The stick is given the main camera as its GUI camera, since no separate UI camera is
		// built.
		stick.m_GUICamera = cam.GetComponent<Camera>();
		stick.m_ColorBlender = Blender("Stick Glow", stick.transform);
		stick.m_SwipeText = Blender("Swipe", stick.transform);
		stick.m_UpDownText = Blender("Up Down", stick.transform);
		Build.Fill(stick);

		Ground ground = Build.Add<Ground>("Ground");
		ground.tag = "Ground";
		ground.gameObject.layer = LayerMask.NameToLayer("Ground");
		// The solid 4000-unit box is offset by 2000, so it spans x 0 to 4000 from the ground's
		// origin. Its centre at -0.6 with height 1 puts its top surface at y -0.1.
		Box(ground.gameObject, 4000f, 1f, false).offset = new Vector2(2000f, -0.6f);
		ground.m_Paths = new[] { Build.Object("Path", ground.transform) };
		ground.m_Paths[0].AddComponent<Resetter>();

		PartInfo part = Build.Add<PartInfo>("Part Info");
		part.m_WhiteLayers = layers;
		part.m_InfoDefines = new PartInfo.InfoDefine[8];
		// The first seven end positions step by 20 from 100 (100, 120, … 220). The eighth is set
		// to 200.
		for (int i = 0; i < 8; i++) part.m_InfoDefines[i] = new PartInfo.InfoDefine { m_EndPosition = i < 7 ? 100f + 20f * i : 200f };

		DynamicLoader loader = Build.Add<DynamicLoader>("Dynamic Loader");
		loader.m_Parser = loader.gameObject.AddComponent<ZXMLParser>();
		// Only Town and Infinite get the town objects. Every other world starts the loader with an
		// empty array, and the loader is then passed on to Hazards.
		loader.m_Objects = world == "Town" || world == "Infinite" ? TownObjects() : new DynamicLoader.ObjectDefine[0];

		BulletsCollector collector = Build.Add<BulletsCollector>("Bullets Collector");
		using (Engine.PrefabScope())
		{
			TinyMonkeyBullet egg = Build.Add<TinyMonkeyBullet>("Bug Egg");
			egg.gameObject.layer = LayerMask.NameToLayer("EnemyBullet");
			egg.m_BulletType = EnemyBullet.eBulletType.BULLET_BUG_EGG;
			egg.m_Owner = Kind.O_COCKROACH;
			egg.m_ExplosionEffect = ExplosionEffect.eExplosionEffect.EFFECT_EGG_SHELL_BREAK;
			egg.m_RigidBody = egg.gameObject.AddComponent<Rigidbody2D>();
			Box(egg.gameObject, 0.4f, 0.4f, true);
			collector.m_BulletPrefabs = new EnemyBullet[] { egg };
			// One effect is built for each declared value of eExplosionEffect, in declaration
			// order. Entry i is therefore the effect for the i-th value, named from that value.
			collector.m_ExplosionEffectPrefabs = Array.ConvertAll((ExplosionEffect.eExplosionEffect[])Enum.GetValues(typeof(ExplosionEffect.eExplosionEffect)), type =>
			{
				ExplosionEffect effect = Build.Add<ExplosionEffect>(Title(type));
				effect.m_EffectType = type;
				Build.Add<ParticleSystem>("Particles", effect.transform);
				return effect;
			});
		}
		// The auto explosion and its Blast particles are built here but stored in no field.
		Build.Add<ParticleSystem>("Blast", Build.Add<AutoExplosionEffect>("Auto Explosion").transform);
		// Hazards receives the auto, the player bullet template and the slowest background layer.
		Hazards(world, loader, collector, auto, gun.m_BulletPrefab, layers[0]);

		KillStreak streak = Build.Add<KillStreak>("Kill Streak", cam.transform);
		streak.m_Muththirai = Build.Fill(Build.Add<KillStreakMuththirai>("Streak Badge", streak.transform));
		using (Engine.PrefabScope())
		{
			streak.m_TextPrefab = Build.Add<KillStreakText>("Streak Text");
			streak.m_TextPrefab.gameObject.AddComponent<TextMesh>();
			streak.m_RedStarPrefab = Build.Fill(Build.Add<KillStreakRedStar>("Red Star"));
		}

		Game game = Build.Add<Game>("Game");
		game.m_PlayerVehicle = vehicle;
		game.m_CurrentLevelIndex = -1;
		// Endless play is switched on only for the Infinite world.
		game.m_Endless = world == "Infinite";
		game.m_BoundRight = right;
		game.m_BlackLayer = Build.Add<SpriteRenderer>("Black Layer", cam.transform);
		ScreenshotMaker shots = game.m_ScreenShotMaker = game.gameObject.AddComponent<ScreenshotMaker>();
		// Slides use eLevels values 1 to 6. The cast of i + 1 skips value 0. Each slide loads one
		// texture per language, named "<level title> <language title>".
		shots.m_BaseImagesInfo = new ScreenshotMaker.BaseImageInfo[6];
		for (int i = 0; i < 6; i++)
		{
			LevelSelect.eLevels level = (LevelSelect.eLevels)(i + 1);
			shots.m_BaseImagesInfo[i] = new ScreenshotMaker.BaseImageInfo { m_Level = level, m_SlideName = Title(level),
				m_LanguageTitles = Array.ConvertAll((LocalisationManager.eLanguages[])Enum.GetValues(typeof(LocalisationManager.eLanguages)), l => Resources.Load<Texture2D>(Title(level) + " " + Title(l))) };
		}
		shots.m_LevelTextImages = new Texture2D[8];
		// The level text images load from "Level 1" through "Level 8", one per level index 0 to 7.
		for (int i = 0; i < 8; i++) shots.m_LevelTextImages[i] = Resources.Load<Texture2D>("Level " + (i + 1));
		Build.Fill(shots);
		using (Engine.PrefabScope())
		{
			ScoreText score = game.m_ScoreTextPrefab = Build.Add<ScoreText>("Score Text");
			score.m_Text = score.gameObject.AddComponent<TextMesh>();
			game.m_SpawnTextPrefab = Build.Fill(Build.Add<SpawnText>("Spawn Text"));
			game.m_SoundManagerPrefab = Sounds();
		}

		GameObject canvas = Build.Object("Canvas");
		canvas.AddComponent<RectTransform>();
		GUIController gui = canvas.AddComponent<GUIController>();
		// Every HUD element below is parented to this object, which the GUI controller holds as
		// m_GUI.
		Transform hud = (gui.m_GUI = Build.Object("HUD", canvas.transform)).transform;
		gui.m_PauseButton = Build.Button("Pause", hud, gui, "ShowPauseMenu").gameObject;
		gui.m_LevelText = Label("Level", hud);
		gui.m_ProgressText = Label("Progress", hud);
		gui.m_LevelProgressBar = Build.Add<ProgressBar>("Progress Bar", hud);
		// The game and the GUI share the same progress bar object.
		game.m_LevelProgressBar = gui.m_LevelProgressBar.gameObject;
		gui.m_MetersCovered = Label("Meters", hud);
		gui.m_HealthBorder = Build.Add<Image>("Health Border", hud);
		SpellManager spells = Build.Add<SpellManager>("Spells", hud);
		// The spell prefab list starts empty. Three buttons are wired to the manager's
		// SpellClicked, and WorldSpells receives the manager at the end.
		spells.m_SpellPrefabs = new Spells[0];
		spells.m_SpellButtons = new SpellButton[3];
		for (int i = 0; i < 3; i++)
		{
			SpellButton button = spells.m_SpellButtons[i] = Clickable<SpellButton>("Spell " + (i + 1), spells.transform, "SpellClicked");
			button.m_Base = button.GetComponent<Image>();
			Build.Fill(button);
		}
		gui.m_MenuBG = Build.Add<Image>("Menu Background", canvas.transform);
		game.m_PausetimerText = Label("Countdown", canvas.transform);
		game.m_Screen = Build.Add<Image>("Screen Fade", canvas.transform);
		Build.Fill(game);

		ScreenTransitionController transitions = Build.Fill(Build.Add<ScreenTransitionController>("Screens", canvas.transform));
		// No screen is current at start. The HUD is showing.
		transitions.m_CurrentScreen = eScreen.NONE;
		CraftingLab workshop = Screen<CraftingLab>("Workshop Screen", transitions);
		Screens pause = Screen<Screens>("Pause Screen", transitions);
		LevelFailedScreen failed = Screen<LevelFailedScreen>("Level Failed Screen", transitions);
		LevelSelect map = Screen<LevelSelect>("Level Select Screen", transitions);
		Store store = Screen<Store>("Store Screen", transitions);
		// A completed level opens the level select map (LEVEL_COMPLETE is mapped to it). There is
		// no separate level complete screen.
		transitions.m_Screens = new[] { Map(eScreen.WORK_SHOP, workshop), Map(eScreen.PAUSE_MENU, pause), Map(eScreen.LEVEL_FAILED, failed),
			Map(eScreen.LEVEL_COMPLETE, map), Map(eScreen.STORE, store) };

		workshop.m_ItemsStrip = Build.Object("Items", workshop.transform).AddComponent<RectTransform>();
		Build.Button("Close", workshop.transform, workshop, "CloseClicked");
		Build.Fill(workshop);
		// Play on the pause screen calls the game's PlayClicked, not a method of the pause screen.
		Build.Button("Play", pause.transform, game, "PlayClicked");

		Transform t = failed.transform;
		Build.Button("Retry", t, failed, "RetryClicked");
		Build.Button("Home", t, failed, "HomeClicked");
		// Share on the failed screen is handled by the game, while Retry and Home go to the screen
		// itself.
		Build.Button("Share", t, game, "Share");
		failed.m_PreviewImage = Build.Add<Image>("Killer", t);
		failed.m_ProgressBar = Build.Object("Progress Bar", t);
		failed.m_ProgressText = Label("Progress", failed.m_ProgressBar.transform);
		failed.m_LevelText = new LanguageChanger[5];
		// Five level texts are made, for eLevels 1 to 5, whereas the map below holds six worlds.
		for (int i = 0; i < 5; i++) failed.m_LevelText[i] = Lang(Title((LevelSelect.eLevels)(i + 1)), t);
		failed.m_LivesWidget = Lives(t);
		TooHardScreen tooHard = Build.Add<TooHardScreen>("Too Hard", t);
		Build.Button("Store", tooHard.transform, tooHard, "StoreClicked");
		Build.Button("Cancel", tooHard.transform, tooHard, "ClickedCancel");
		// The bosses are added to the failed screen before it is filled.
		Bosses(world, failed);
		Build.Fill(failed);

		WorldMap(map);

		StorePacks(store);
		// These run last because they take objects made above: the canvas, game, ground, failed
		// screen, spell manager, workshop, camera, bullet template and loader.
		BuildTutorial(world, canvas.transform);
		BuildEndless(world, game, ground, failed);
		WorldSpells(spells, workshop, cam, gun.m_BulletPrefab, loader);
	}

	// The level select map, on the main menu and as a completed level shows it: each world's eight level buttons along a path the indicator travels.
	static void WorldMap(LevelSelect map)
	{
		Transform t = map.transform;
		map.m_LevelBase = Build.Object("Map", t);
		map.m_Path = Build.Object("Path", t);
		map.m_LevelIndicator = Build.Add<Image>("Level Indicator", t).gameObject;
		map.m_MoveSpeed = 200f;
		using (Engine.PrefabScope()) map.m_LevelRingsPrefab = Build.Add<Image>("Level Rings").gameObject;
		map.m_LevelSelectInfos = new LevelBase[6];
		for (int w = 0; w < 6; w++)
		{
			LevelSelect.eLevels level = (LevelSelect.eLevels)(w + 1);
			LevelBase world = map.m_LevelSelectInfos[w] = Build.Add<LevelBase>(Title(level), map.m_LevelBase.transform);
			// Each world's group is placed 800 units right of the previous one.
			world.transform.localPosition = new Vector3(w * 800f, 0f, 0f);
			world.m_Level = level;
			world.m_LevelIndicatorParent = Build.Object("Indicator", world.transform).AddComponent<RectTransform>();
			world.m_LevelSelectFlag = Build.Add<LevelSelectFlag>("Flag", world.transform);
			world.m_LevelSelectFlag.m_Flag = world.m_LevelSelectFlag.gameObject.AddComponent<Image>();
			world.m_LevelSelectFlag.m_Level = level;
			world.m_ConnectionDefines = new LevelBase.ConnectionDefine[8];
			for (int i = 0; i < 8; i++)
			{
				Image dots = Build.Add<Image>("Dots", world.transform);
				// The dots sit 50 units before each button at i * 100, which puts them halfway
				// between button i - 1 and button i.
				dots.transform.localPosition = new Vector3(i * 100f - 50f, 0f, 0f);
				// Each button calls "Hit<level title>" on the map, passing its index i within the
				// world.
				UnityEngine.UI.Button button = Build.Button(Title(level) + " " + i, world.transform, map, "Hit" + Title(level), i);
				button.transform.localPosition = new Vector3(i * 100f, 0f, 0f);
				// The view position counts levels across all worlds. For world 1 and index 2, the
				// overall index is 1 × 8 + 2 = 10, giving -100 - 10 × 216 = -2260.
				world.m_ConnectionDefines[i] = new LevelBase.ConnectionDefine { m_DotsParent = dots.gameObject, m_Intermediates = new[] { dots.transform },
					m_LevelButton = button, m_LevelButtonViewPosition = -100f - (w * 8 + i) * 216f };
			}
			Build.Fill(world);
		}
		map.m_LivesWidget = Lives(t);
		SpellUnlocked unlocked = map.m_SpellUnlocked = Build.Add<SpellUnlocked>("Spell Unlocked", t);
		unlocked.m_LevelSelect = map;
		// One entry is made for each spell enum value. Its name and icon both come from the
		// spell's title, and the icon is loaded from Resources under that title.
		unlocked.m_SpellSpriteCollection = Array.ConvertAll((SpellManager.eSpells[])Enum.GetValues(typeof(SpellManager.eSpells)), s => new SpellUnlocked.SpellSpriteDirectory
			{ m_Spell = s, m_SpellName = Title(s), m_SpellIcon = Resources.Load<Sprite>(Title(s)) });
		unlocked.m_SpellUnlockedText = Label("Spell Name", unlocked.transform);
		Build.Fill(unlocked).gameObject.SetActive(false);
		map.m_TaptoContinueText = Lang("Tap To Continue", t);
		// The text fades to transparent white and back in a yoyo loop. It starts hidden.
		ImageColorer blink = map.m_TaptoContinueText.gameObject.AddComponent<ImageColorer>();
		blink.m_ColorTo = new Color(1f, 1f, 1f, 0f);
		blink.m_LoopType = DG.Tweening.LoopType.Yoyo;
		map.m_TaptoContinueText.gameObject.SetActive(false);
		map.m_DebugUnlockAllLevelsToggle = Build.Add<Toggle>("Unlock All Levels", t);
		map.m_DebugUnlockAllLevelsToggle.gameObject.SetActive(false);
		Build.Fill(map);
	}

	static LivesWidget Lives(Transform parent)
	{
		// The battery is a clickable calling BatteryClicked. Its Image becomes the lives HUD, and
		// a label child shows the count.
		LivesWidget lives = Clickable<LivesWidget>("Battery", parent, "BatteryClicked");
		lives.m_LivesHud = lives.GetComponent<Image>();
		lives.m_LivesText = Label("Lives", lives.transform);
		return lives;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
	{
		// The collider is returned so callers can set its offset or keep it.
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	// An edge of the view that moves with the camera: objects and bullets that pass it are done with.
	static BoxCollider2D Bound(string name, Transform camera, float x)
	{
		GameObject go = Build.Object(name, camera);
		go.tag = "Bounds";
		go.transform.localPosition = new Vector3(x, 0f, 0f);
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		// The box is 10000 tall, so anything passing the bound's x is caught at any height. The
		// kinematic body keeps the camera-carried trigger from being moved by physics.
		return Box(go, 1f, 10000f, true);
	}

	static ColorBlender Blender(string name, Transform parent)
	{
		// The Image is added beside the blender, giving it a graphic on the same object.
		GameObject go = Build.Object(name, parent);
		go.AddComponent<Image>();
		return go.AddComponent<ColorBlender>();
	}

	// The Town world's objects that its level data names, each with its preview for the failed screen.
	static DynamicLoader.ObjectDefine[] TownObjects()
	{
		// Every object made here is built within the prefab scope. The cockroach and the boss
		// laser beam are built first, so the entries below can refer to them.
		using (Engine.PrefabScope())
		{
			Cockroach cockroach = Build.Add<Cockroach>(Title(Kind.O_COCKROACH));
			cockroach.tag = "Enemy";
			Box(cockroach.gameObject, 1.5f, 1f, true);
			cockroach.m_RigidBody = cockroach.gameObject.AddComponent<Rigidbody2D>();
			// The cockroach moves only by code. Its trigger box detects hits without pushing
			// anything.
			cockroach.m_RigidBody.isKinematic = true;
			cockroach.m_BulletSpawnPosition1 = Build.Object("Bullet Spawn", cockroach.transform).transform;
			cockroach.gameObject.AddComponent<Image>();
			SpriteAnimator crawl = cockroach.gameObject.AddComponent<SpriteAnimator>();
			// A single "Crawl" animation alternates between two sprites.
			crawl.m_SpritesInfo = new[] { new SpriteAnimator.SpritesInfo { m_AnimationName = "Crawl", m_Sprites = new[] { Resources.Load<Sprite>("cockroach 1"), Resources.Load<Sprite>("cockroach 2") } } };
			Build.Fill(cockroach);
			LockReleaseObject laser = Build.Add<LockReleaseObject>("Boss Laser Beam");
			Box(laser.gameObject, 0.5f, 6f, true);

			// Each hazard entry pairs a kind with its prefab. Any setup action runs before Hazard
			// makes every body kinematic, so bodies added in setup start kinematic too.
			return new[] {
				Define(Kind.O_COCKROACH, cockroach.gameObject),
				Hazard<TownBalancer>(Kind.O_TOWN_BALANCER, h => HurtOnParts(h, h.m_FirstBox = At("First Box", h.transform, -0.6f, 1.2f, null, 1f, 1f),
					h.m_SecondBox = At("Second Box", h.transform, 0.6f, 1.2f, null, 1f, 1f))),
				Hazard<TownBlader>(Kind.O_TOWN_BLADER),
				Hazard<TownBomber>(Kind.O_TOWN_BOMBER, h =>
				{
					// The bomb is a child body with a Resetter. Its 0.8 blast trigger uses the
					// dynamite explosion effect on impact.
					h.m_Bomb = Build.Add<Rigidbody2D>("Bomb", h.transform);
					h.m_Bomb.gameObject.AddComponent<Resetter>();
					HitBlastObject blast = h.m_Bomb.gameObject.AddComponent<HitBlastObject>();
					blast.m_ImpactEffect = ExplosionEffect.eExplosionEffect.EFFECT_DYNAMITE_EXPLOSION;
					blast.m_BoxCollider = Box(h.m_Bomb.gameObject, 0.8f, 0.8f, true);
					Build.Fill(blast);
				}),
				Hazard<TownBossLaser>(Kind.O_TOWN_BOSS_LASER, h =>
				{
					// The boss laser uses the shared Boss Laser Beam template.
					h.m_LaserPrefab = laser;
					h.m_LaserEndPosition = Build.Object("Laser End", h.transform).transform;
					// The laser end is 6 units below, matching the 6-unit height of the beam box.
					h.m_LaserEndPosition.localPosition = new Vector3(0f, -6f, 0f);
				}),
				Hazard<TownClapper>(Kind.O_TOWN_CLAPPER, h =>
				{
					GameObject top = Build.Object("Clapper Top", h.transform);
					// The top is tagged so it can be told apart from the bottom, whose trigger box
					// sits at the hazard's origin.
					top.tag = "ClapperTop";
					top.transform.localPosition = new Vector3(0f, 1f, 0f);
					Box(top, 1f, 1f, true);
					top.AddComponent<Rigidbody2D>();
					h.m_ClapperTop = top.transform;
					Box(Build.Add<TownClapperBottom>("Clapper Bottom", h.transform).gameObject, 1f, 1f, true);
				}),
				Hazard<TownControllableBar>(Kind.O_TOWN_CONTROLLABLE_BAR),
				Hazard<TownDynamiteSpike>(Kind.O_TOWN_DYNAMITE_SPIKE, h =>
				{
					h.m_RotateTime = 1f;
					h.m_MoveTime = 1f;
					h.m_MoveDistance = new Vector3(0f, 3f, 0f);
				}),
				Hazard<TownHangingCrate>(Kind.O_TOWN_HANGING_CRATE, h =>
				{
					h.gameObject.AddComponent<Rigidbody2D>();
					h.gameObject.AddComponent<Resetter>();
				}),
				Hazard<TownLaser>(Kind.O_TOWN_LASER, h =>
				{
					// The laser beam falls away when the lock is shot and returns when the hazard
					// is reset.
					h.m_LaserObject = Falls(h, Beam("Laser", h.transform));
					GameObject toggle = At("Laser Toggle", h.transform, 0f, 2.5f, null, 0.5f, 0.5f);
					toggle.AddComponent<Rigidbody2D>();
					// The toggle moves in local space at speed 2.
					DirectionMover shuttle = toggle.AddComponent<DirectionMover>();
					shuttle.m_isLocal = true;
					shuttle.m_MoveSpeed = 2f;
				}),
				Hazard<TownLaserBeam>(Kind.O_TOWN_LASER_BEAM, h => h.m_LaserMachine = Falls(h, Beam("Laser Machine", h.transform)).transform),
				Hazard<TownMovingBar>(Kind.O_TOWN_MOVING_BAR),
				Hazard<TownSpikeBanger>(Kind.O_TOWN_SPIKE_BANGER),
				Loose(Hazard<TownWoodBar>(Kind.O_TOWN_WOOD_BAR, h =>
				{
					// The 3 by 0.5 bar is hinged and resettable. Being the only part passed to
					// HurtOnParts, it carries all of the hazard's damage.
					GameObject bar = At("Bar", h.transform, 0f, 1f, null, 3f, 0.5f);
					bar.AddComponent<Rigidbody2D>();
					bar.AddComponent<Resetter>();
					h.m_HingeJoint = bar.AddComponent<HingeJoint2D>();
					HurtOnParts(h, bar);
				}), "Bar", 1f),
				Hazard<TownWoodBlockade>(Kind.O_TOWN_WOOD_BLOCKADE),
				Hazard<TownWoodPlatform>(Kind.O_TOWN_WOOD_PLATFORM),
			};
		}
	}

	static DynamicLoader.ObjectDefine Define(Kind kind, GameObject prefab)
	{
		// The preview sprite is loaded by the kind's lowercase name, so O_COCKROACH loads
		// "o_cockroach".
		return new DynamicLoader.ObjectDefine { m_Name = kind, m_Prefab = prefab, m_PreviewImage = Resources.Load<Sprite>(kind.ToString().ToLowerInvariant()) };
	}

	// A hazard's body hurts the auto; shooting its lock releases it and lets the breaker in front of it fall, shooting that breaker breaks it.
	static DynamicLoader.ObjectDefine Hazard<T>(Kind kind, Action<T> setup = null) where T : LockReleaseObject
	{
		T hazard = Build.Add<T>(Title(kind));
		GameObject go = hazard.gameObject;
		go.tag = "Obstacles";
		// The 2 by 3 body trigger is offset by 1.5, so it spans y 0 to 3. The lock at y 5 spans 4
		// to 6, above the body. The breaker sits 1.5 units to the left.
		Box(go, 2f, 3f, true).offset = new Vector2(0f, 1.5f);
		LockRelease lockRelease = Build.Add<LockRelease>("Lock", go.transform);
		lockRelease.transform.localPosition = new Vector3(0f, 5f, 0f);
		Box(lockRelease.gameObject, 2f, 2f, true);
		lockRelease.m_LockReleaseObjects = new LockReleaseObject[] { hazard };
		lockRelease.m_DisableAfterRelease = true;
		Build.Fill(lockRelease);
		Breaker breaker = hazard.m_Breaker = Build.Add<Breaker>("Breaker", go.transform);
		breaker.tag = "Breaker";
		breaker.transform.localPosition = new Vector3(-1.5f, 1f, 0f);
		Box(breaker.gameObject, 1f, 2f, true);
		Build.Add<Rigidbody2D>("Piece", breaker.transform);
		Build.Add<Rigidbody2D>("Piece", breaker.transform);
		// A shot lock drops the breaker fast, out of the road before the auto reaches it.
		Falls(hazard, breaker.gameObject).GetComponent<Rigidbody2D>().gravityScale = 5f;
		if (setup != null) setup(hazard);
		Build.Fill(hazard);
		// Passing true includes inactive children. Every body, including the breaker, its pieces
		// and any set up by the setup action, is made kinematic, so nothing falls before the lock
		// is released.
		foreach (Rigidbody2D body in go.GetComponentsInChildren<Rigidbody2D>(true)) body.isKinematic = true;
		return Define(kind, go);
	}

	// Moves the hazard's lock to where the gun reaches it.
	static LockRelease LockAt(LockReleaseObject hazard, float x, float y)
	{
		// This takes the first LockRelease found, which is the one Hazard placed at (0, 5). x and
		// y are local to the hazard.
		LockRelease lockRelease = hazard.GetComponentInChildren<LockRelease>();
		lockRelease.transform.localPosition = new Vector3(x, y, 0f);
		return lockRelease;
	}

	// A part that the hazard's lock lets fall when it is shot, back in place when the hazard is reset.
	static GameObject Falls(LockReleaseObject hazard, GameObject part)
	{
		LockRelease lockRelease = hazard.GetComponentInChildren<LockRelease>();
		// The part must not yet have a Rigidbody2D. m_Peices must already be an array, because
		// Append reads the existing one.
		lockRelease.m_Peices = lockRelease.m_Peices.Append(part.AddComponent<Rigidbody2D>()).ToArray();
		part.AddComponent<Resetter>();
		return part;
	}

	// For a hazard whose Release moves its parts away instead of calling the base: those parts hurt the auto, sharing the body's damage.
	static void HurtOnParts(LockReleaseObject hazard, params GameObject[] parts)
	{
		// The body's own box is the only BoxCollider2D on the hazard's root object, so removing it
		// leaves only the parts able to hurt. With two parts, each Damager gets the hazard's
		// damage divided by 2.
		UnityEngine.Object.DestroyImmediate(hazard.GetComponent<BoxCollider2D>());
		foreach (GameObject part in parts) part.AddComponent<Damager>().m_Damage = hazard.m_Damage / parts.Length;
	}

	static GameObject Beam(string name, Transform parent)
	{
		GameObject go = Build.Object(name, parent);
		// The beam is a 0.5 by 6 trigger with a Damager left at its default damage.
		Box(go, 0.5f, 6f, true);
		go.AddComponent<Damager>();
		return go;
	}
}
