// The Ocean, Forest, City and Sky worlds' hazards, enemies, traps and enemy bullets that their level data names, as their prefabs
// held them: the parts their code looks up and the tags and layers that bullets, spells and the auto compare; the pools that fire
// their bullets; the markers on the auto that set traps going and end them; the Sky's lightning.
using System;
using System.Linq;
using UnityEngine;
using Kind = DynamicLoader.eObjectName;

public static partial class Scenes
{
	static void Hazards(string world, DynamicLoader loader, BulletsCollector collector, GameObject auto, Bullet bullet, SpriteRenderer layer)
	{
		// The tag that the enemy code compares for the auto's bullets.
		bullet.tag = "PlayerBullet";
		// Two tall 1 by 100 triggers carried by the auto, 12 ahead and 12 behind it, so they cross
		// a trap whatever its height.
		At("Start Action", auto.transform, 12f, 0f, "StartAction", 1f, 100f);
		At("End Action", auto.transform, -12f, 0f, "EndAction", 1f, 100f);
		if (world == "Sky")
		{
			Lightning lightning = Build.Add<Lightning>("Lightning", layer.transform.parent);
			lightning.gameObject.AddComponent<SpriteRenderer>();
			// The flicker goes on the background layer itself, which the lightning drives.
			lightning.m_BGLayer = new[] { layer.gameObject.AddComponent<Flicker>() };
			// Two frames, loaded as "Lightning 0" and "Lightning 1".
			lightning.m_Sprites = Sprites("Lightning", 2);
		}
		using (Engine.PrefabScope())
		{
			if (world == "City")
			{
				EnemyBullet creature = Shot<CityCreatureCabinBullet>("Creature Bullet", null, Kind.O_CITY_CREATURE_CABIN, 0f, 0f);
				creature.m_BulletType = EnemyBullet.eBulletType.BULLET_CITY_CREATURE_BULLET;
				EnemyBullet drone = Shot<RotateGunBullet>("Drone Bullet", null, Kind.O_CITY_ROTATE_GUN, 0f, 0f);
				drone.m_BulletType = EnemyBullet.eBulletType.BULLET_DRONE_BULLET;
				// Adds the City's two bullets after the collector's existing prefabs rather than
				// replacing them.
				collector.m_BulletPrefabs = collector.m_BulletPrefabs.Concat(new[] { creature, drone }).ToArray();
			}
			// Town, Infinite and any other world leave the loader's objects as they are.
			DynamicLoader.ObjectDefine[] objects = world == "Ocean" ? OceanObjects() : world == "Forest" ? ForestObjects() : world == "City" ? CityObjects()
				: world == "Sky" ? SkyObjects() : null;
			if (objects != null) loader.m_Objects = objects;
		}
	}

	static DynamicLoader.ObjectDefine[] OceanObjects()
	{
		// The Ocean's camera sits level with the auto, so its gun sweeps lower than the Town's: a lock hangs in front of its
		// hazard, over the breaker, from just above the auto's roof to where a shot aimed a little up reaches from afar.
		// The arrow glass, which can bob five down, keeps its lock high.
		Action<LockReleaseObject> low = h => LockAt(h, -2f, 3.25f).GetComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
		return new[] {
			Hazard<OceanArrowGlass>(Kind.O_OCEAN_ARROW_GLASS),
			Hazard<OceanCave>(Kind.O_OCEAN_CAVE, h =>
			{
				low(h);
				// The top of the cave kills what enters it; the bottom is a plain 2 by 1 trigger.
				h.m_CaveTop = At("Cave Top", h.transform, 0f, 1.5f, null, 2f, 1f);
				h.m_CaveTop.AddComponent<KillOnEnter>();
				h.m_CaveDown = At("Cave Down", h.transform, 0f, -1f, null, 2f, 1f);
			}),
			Hazard<OceanEnclose>(Kind.O_OCEAN_ENCLOSE, h =>
			{
				low(h);
				OceanShield shield = Part<OceanShield>("Shield", h.transform, -3f, 2f, 1f, 4f);
				shield.m_Image = shield.gameObject.AddComponent<SpriteRenderer>();
				// Five sprites, "Broken Shield 0" to "Broken Shield 4".
				shield.m_BrokenShields = Sprites("Broken Shield", 5);
				Build.Fill(shield);
			}),
			Hazard<OceanFireMachine>(Kind.O_OCEAN_FIRE_MACHINE, low),
			Hazard<OceanGlassDoor>(Kind.O_OCEAN_GLASS_DOOR, h =>
			{
				low(h);
				// The door sensor is a tall trigger 10 units behind the door and is linked back to
				// the door.
				Part<LockKeyObjectActivator>("Door Sensor", h.transform, -10f, 0f, 1f, 100f).m_LockReleaseObject = h;
				Build.Fill(Build.Add<OceanGlassFish>("Glass Fish", h.transform));
			}),
			Hazard<OceanLaser>(Kind.O_OCEAN_LASER, low),
			Hazard<OceanMine>(Kind.O_OCEAN_MINE, low),
			Loose(Hazard<OceanRazor>(Kind.O_OCEAN_RAZOR, h =>
			{
				low(h);
				// The blade hangs 2 below the hanger, which is 4 above the hazard, joined by a
				// hinge; Loose frees only the body named "Hanger".
				h.m_Hanger = Part<Rigidbody2D>("Hanger", h.transform, 0f, 4f, 0.5f, 2f);
				h.m_Hanger.gameObject.AddComponent<Resetter>();
				h.m_Blade = Part<Rigidbody2D>("Blade", h.m_Hanger.transform, 0f, -2f, 2f, 2f);
				h.m_BladeJoint = h.m_Blade.gameObject.AddComponent<HingeJoint2D>();
				// The anchor trigger sits 6 above the hazard, over the hanger.
				h.m_AnchorCollider = Box(At("Anchor", h.transform, 0f, 6f), 1f, 0.5f, true);
			}), "Hanger"),
			Hazard<OceanRock>(Kind.O_OCEAN_ROCK, low),
			Hazard<OceanSpike>(Kind.O_OCEAN_SPIKE, low),
			Thing<SeaHorseBullet>(Kind.O_SEA_HORSE_BULLET, b => Shot(b, Kind.O_SEA_HORSE_BULLET).gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f),
			Thing<LaserBullet>(Kind.O_LASER_BULLET, b => Shot(b, Kind.O_LASER_BULLET)),
			Collectable(),
		};
	}

	static DynamicLoader.ObjectDefine[] ForestObjects()
	{
		return new[] {
			// The trap's Release lifts it, breaker and all, out of the auto's way: its breaker rides up instead of falling onto the road.
			Hazard<ForestSpikeTrap>(Kind.O_FOREST_SPIKE_TRAP, h => h.GetComponentInChildren<LockRelease>().m_Peices = new Rigidbody2D[0]),
			Hazard<LockReleaseObject>(Kind.O_RABBIT, h =>
			{
				// The machine keeps its own 1 by 2 collider; the rabbit script is added to the
				// hazard itself.
				RabbitChargingMachine machine = Part<RabbitChargingMachine>("Charging Machine", h.transform, -3f, 1f, 1f, 2f);
				machine.m_BoxCollider = machine.GetComponent<BoxCollider2D>();
				machine.m_SpriteRenderer = machine.gameObject.AddComponent<SpriteRenderer>();
				// Six damage sprites, "Charging Machine 0" to "Charging Machine 5".
				machine.m_DamageSprites = Sprites("Charging Machine", 6);
				machine.m_Rabbit = h.gameObject.AddComponent<Rabbit>();
				Build.Fill(machine);
			}),
			Enemy<Bee>(Kind.O_BEE, e =>
			{
				// The bee's laser draws through a line renderer on its own child.
				LaserEffect laser = e.m_LaserEffect = Build.Add<LaserEffect>("Laser", e.transform);
				laser.m_Laser = laser.gameObject.AddComponent<LineRenderer>();
			}),
			Thing<BeeBullet>(Kind.O_BEE_BULLET, b => Shot(b, Kind.O_BEE_BULLET)),
			Enemy<Bug>(Kind.O_BUG, e => e.m_WayPoints = Path(e.transform, -8f, -3f, -30f, -3f)),
			Thing<Coconut>(Kind.O_COCONUT, o =>
			{
				o.tag = "Obstacles";
				o.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
				// Two halves 0.2 either side of the center, kinematic until broken.
				o.m_CoconutSet = new[] { Part<Rigidbody2D>("Shell", o.transform, -0.2f, 0f), Part<Rigidbody2D>("Shell", o.transform, 0.2f, 0f) };
				Array.ForEach(o.m_CoconutSet, b => b.isKinematic = true);
				// The splash is built as the coconut's child and used as its prefab.
				o.m_SplashPrefab = Build.Add<SplashDrop>("Splash").gameObject;
				o.m_SplashPrefab.AddComponent<SpriteRenderer>();
			}),
			Thing<Spikes>(Kind.O_SPIKES, o =>
			{
				o.tag = "Obstacles";
				o.m_SpikesSet = Build.Add<SpikeSet>("Spike Set", o.transform);
				// Two spikes half a unit up and either side of the set's center, both kinematic.
				o.m_SpikesSet.m_Spikes = new[] { Part<Rigidbody2D>("Spike", o.m_SpikesSet.transform, -0.5f, 0.5f), Part<Rigidbody2D>("Spike", o.m_SpikesSet.transform, 0.5f, 0.5f) };
				Array.ForEach(o.m_SpikesSet.m_Spikes, b => b.isKinematic = true);
			}),
			Thing<Stones>(Kind.O_STONES, o =>
			{
				o.m_StoneOrder = new Stone[3];
				for (int i = 0; i < 3; i++)
				{
					// Stones stacked 2.1 apart: y 0.5, 2.6 and 4.7, each numbered by its place and
					// pointing back to the set.
					Stone stone = o.m_StoneOrder[i] = Part<Stone>("Stone", o.transform, 0f, 0.5f + 2.1f * i, 1f, 1f);
					stone.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
					stone.m_Id = i;
					stone.m_StonesParent = o;
				}
				// The base, left of the stack, holds one kinematic piece at its own center.
				StoneBaseBreaker stoneBase = Part<StoneBaseBreaker>("Stone Base", o.transform, -1.5f, 0.5f, 0.5f, 1f);
				Part<Rigidbody2D>("Piece", stoneBase.transform, 0f, 0f).isKinematic = true;
			}),
			Thing<PlantBullet>(Kind.O_PLANT_BULLET, b => Shot(b, Kind.O_PLANT_BULLET)),
			Thing<WebFireBullet>(Kind.O_WEB_FIRE_BULLET, b => Shot(b, Kind.O_WEB_FIRE_BULLET)),
			Collectable(),
		};
	}

	static DynamicLoader.ObjectDefine[] CityObjects()
	{
		return new[] {
			Hazard<CityBouncer>(Kind.O_CITY_BOUNCER, h =>
			{
				// The ball and its spawn point share the same spot, 4 up.
				h.m_BounceBall = Part<Breaker>("Bounce Ball", h.transform, 0f, 4f, 1f, 1f);
				h.m_BounceBall.tag = "Breaker";
				h.m_BounceBallSpawnPosition = At("Bounce Ball Spawn", h.transform, 0f, 4f).transform;
			}),
			Thing<CityBouncerBall>(Kind.O_CITY_BOUNCER_BALL, b => Shot(b, Kind.O_CITY_BOUNCER_BALL)),
			Hazard<CityBulb>(Kind.O_CITY_BULB),
			Hazard<CityCreatureCabin>(Kind.O_CITY_CREATURE_CABIN, h =>
			{
				// A 2 by 3 damager raised 1.5, so its bottom meets the cabin's base.
				h.m_Damager = Part<Damager>("Damager", h.transform, 0f, 1.5f, 2f, 3f);
				h.m_BulletSpawnPosition = At("Bullet Spawn", h.transform, -1.5f, 1f).transform;
			}),
			Hazard<CityMirror>(Kind.O_CITY_MIRROR, h =>
			{
				h.m_BulletSpawnPosition = At("Bullet Spawn", h.transform, 1f, 1f).transform;
				h.m_Mirror = At("Mirror", h.transform, 3f, 1f);
				h.m_MuzzleFire = Build.Add<MuzzleFire>("Muzzle Fire", h.m_BulletSpawnPosition);
				// The mirror's bullet floats without gravity and starts at the spawn point's spot.
				h.m_CityMirrorBullet = Shot<TinyMonkeyBullet>("Mirror Bullet", h.transform, Kind.O_CITY_MIRROR, 1f, 1f);
				h.m_CityMirrorBullet.m_RigidBody = h.m_CityMirrorBullet.gameObject.AddComponent<Rigidbody2D>();
				h.m_CityMirrorBullet.m_RigidBody.gravityScale = 0f;
				// The breaker is a child of the mirror, so it sits 3 right and 1 up with it.
				h.m_MirrorBreaker = Part<Breaker>("Mirror Breaker", h.m_Mirror.transform, 0f, 0f, 1f, 2f);
				h.m_MirrorBreaker.tag = "Breaker";
			}),
			Hazard<CityRotateGun>(Kind.O_CITY_ROTATE_GUN, h =>
			{
				h.m_Gun = At("Gun", h.transform, 0f, 8f).transform;
				h.m_StartPosition = At("Gun Start", h.transform, -5f, 8f).transform;
				h.m_BulletSpawnPosition = At("Bullet Spawn", h.m_Gun, 0f, -0.5f).transform;
				// Turned -90 degrees about z, so the spawn point's right axis points down from the
				// gun 8 above.
				h.m_BulletSpawnPosition.localRotation = Quaternion.Euler(0f, 0f, -90f);
				h.m_MuzzleFire = Build.Add<MuzzleFire>("Muzzle Fire", h.m_BulletSpawnPosition);
			}),
			Hazard<CityTransformWheel>(Kind.O_CITY_TRANSFORM_WHEEL, h =>
			{
				h.m_BarHolder = At("Bar Holder", h.transform, 0f, 8f);
				h.m_Spikes = new EnemyBullet[3];
				for (int i = 0; i < 3; i++)
				{
					// Three spikes on the bar holder at x -1, 0 and 1, each reset between runs.
					h.m_Spikes[i] = Shot<EnemyBullet>("Spike", h.m_BarHolder.transform, Kind.O_CITY_TRANSFORM_WHEEL, i - 1f, 0f);
					h.m_Spikes[i].gameObject.AddComponent<Resetter>();
				}
				// One effect under each spike, at the same x positions.
				h.m_SpikeEffects = new[] { At("Spike Effect", h.transform, -1f, 0f), At("Spike Effect", h.transform, 0f, 0f), At("Spike Effect", h.transform, 1f, 0f) };
			}),
			Enemy<Bat>(Kind.O_BAT, e =>
			{
				Build.Add<Animator>("Wings", e.transform);
				// Two way points straight back along y -4, at x -6 and -30.
				e.m_WayPoints = Path(e.transform, -6f, -4f, -30f, -4f);
			}),
			Thing<Dustbin>(Kind.O_DUSTBIN, o =>
			{
				o.tag = "Obstacles";
				// Bin and lid stacked at 0.8 and 1.6, both kinematic.
				o.m_Binset = new[] { Part<Rigidbody2D>("Bin", o.transform, 0f, 0.8f), Part<Rigidbody2D>("Lid", o.transform, 0f, 1.6f) };
				Array.ForEach(o.m_Binset, b => b.isKinematic = true);
			}),
			Thing<Pipe>(Kind.O_PIPE, o =>
			{
				o.tag = "Obstacles";
				o.gameObject.AddComponent<SpriteRenderer>();
				// The pipe's box, made a trigger by Thing, is turned solid here.
				o.GetComponent<BoxCollider2D>().isTrigger = false;
			}),
			Thing<Dynamite>(Kind.O_DYNAMITE, o =>
			{
				o.tag = "Breaker";
				o.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
				// Mask value 1 selects layer 0 only.
				o.m_LayerMask = 1;
				Part<Rigidbody2D>("Piece", o.transform, 0f, 0.5f).isKinematic = true;
			}),
			Collectable(),
		};
	}

	static DynamicLoader.ObjectDefine[] SkyObjects()
	{
		return new[] {
			Hazard<SkyAlienShip>(Kind.O_SKY_ALIEN_SHIP, h =>
			{
				// The cabin is made at the root, not under the ship, with a narrow 0.6 by 3.2 body
				// raised 0.3.
				SkyAlienCabin cabin = h.m_AlienCabin = Shot<SkyAlienCabin>("Alien Cabin", null, Kind.O_SKY_ALIEN_SHIP, 0f, 0f);
				BoxCollider2D body = cabin.GetComponent<BoxCollider2D>();
				body.size = new Vector2(0.6f, 3.2f);
				body.offset = new Vector2(0f, 0.3f);
				cabin.m_MuzzleFire = Build.Add<MuzzleFire>("Muzzle Fire", cabin.transform);
				cabin.m_GunFireBulletPrefab = Shot<EnemyBullet>("Alien Bullet", null, Kind.O_SKY_ALIEN_SHIP, 0f, 0f);
				Build.Fill(cabin);
			}),
			Hazard<SkyBalloon>(Kind.O_SKY_BALLOON, h =>
			{
				// The fort hangs 1 below the balloon and is reset between runs.
				h.m_Fort = Part<Rigidbody2D>("Fort", h.transform, 0f, -1f, 2f, 1f).gameObject;
				h.m_Fort.AddComponent<Resetter>();
				LockAt(h, -1.5f, 2.5f);
			}),
			Hazard<SkyBarrier>(Kind.O_SKY_BARRIER, h =>
			{
				h.m_BarrierParent = At("Barrier", h.transform, -2f, 0f).transform;
				h.m_BarrierPieces = new EnemyBullet[3];
				for (int i = 0; i < 3; i++)
				{
					// Three pieces on the barrier, 1 apart: y 0.5, 1.5 and 2.5.
					h.m_BarrierPieces[i] = Shot<EnemyBullet>("Barrier Piece", h.m_BarrierParent, Kind.O_SKY_BARRIER, 0f, 0.5f + i);
					h.m_BarrierPieces[i].gameObject.AddComponent<Resetter>();
				}
			}),
			Hazard<SkyChain>(Kind.O_SKY_CHAIN, h =>
			{
				for (int i = 0; i < 3; i++)
				{
					// Links at x -2, 0 and 2, with the middle one a unit higher: y 1, 2, 1.
					Breaker link = Part<Breaker>("Chain Link", h.transform, 2f * i - 2f, 1f + (i % 2), 1f, 1f);
					link.tag = "Breaker";
					Falls(h, link.gameObject);
				}
				LockAt(h, -1.5f, 4.1f);
			}),
			Hazard<SkyCycle>(Kind.O_SKY_CYCLE, h =>
			{
				h.m_Spikes = new EnemyBullet[2];
				for (int i = 0; i < 2; i++)
				{
					h.m_Spikes[i] = Shot<EnemyBullet>("Cycle Spike", h.transform, Kind.O_SKY_CYCLE, -1f, 0.5f + i);
					Falls(h, h.m_Spikes[i].gameObject);
				}
				h.m_SpikeEffects = new[] { At("Smoke", h.transform, -1f, 0.5f), At("Smoke", h.transform, -1f, 1.5f) };
			}),
			Hazard<SkySpike>(Kind.O_SKY_SPIKE, h =>
			{
				h.m_Spike = Falls(h, Part<Damager>("Spike", h.transform, 0f, -1f, 0.5f, 1f).gameObject);
				// Spike and breaker both fall at five times gravity.
				h.m_Spike.GetComponent<Rigidbody2D>().gravityScale = 5f;
				h.m_Breaker.GetComponent<Rigidbody2D>().gravityScale = 5f;
				// The lock sits 5 behind and 2.5 below the spike.
				LockAt(h, -5f, -2.5f);
			}),
			Hazard<SkyUmbrella>(Kind.O_SKY_UMBRELLA, h =>
			{
				// Placed 1.64 behind the hazard, with a body of default gravity.
				h.m_Umbrella = Shot<TinyMonkeyBullet>("Umbrella", h.transform, Kind.O_SKY_UMBRELLA, -1.64f, 0f);
				h.m_Umbrella.m_RigidBody = h.m_Umbrella.gameObject.AddComponent<Rigidbody2D>();
			}),
			Thing<BugBomb>(Kind.O_BUG_BOMB, b => Shot(b, Kind.O_BUG_BOMB)),
			Collectable(),
		};
	}

	// A level object that is not a lock-and-release hazard: its body, then what it needs.
	static DynamicLoader.ObjectDefine Thing<T>(Kind kind, Action<T> setup) where T : Component
	{
		// Named by Title, such as "Bee" for O_BEE; the 1.5 square trigger is raised 0.75 so its
		// bottom rests at the object's origin.
		T thing = Build.Add<T>(Title(kind));
		Box(thing.gameObject, 1.5f, 1.5f, true).offset = new Vector2(0f, 0.75f);
		setup(thing);
		// Fill runs after setup so that setup's assignments stand and only leftovers get
		// placeholders.
		Build.Fill(thing);
		return Define(kind, thing.gameObject);
	}

	static DynamicLoader.ObjectDefine Enemy<T>(Kind kind, Action<T> setup) where T : Enemy
	{
		return Thing<T>(kind, e =>
		{
			// Tag and kinematic body come first, so the world's own setup can rely on them.
			e.tag = "Enemy";
			e.m_RigidBody = e.gameObject.AddComponent<Rigidbody2D>();
			e.m_RigidBody.isKinematic = true;
			setup(e);
		});
	}

	static DynamicLoader.ObjectDefine Collectable()
	{
		return Thing<Collectable>(Kind.O_COLLECTABLE, c => c.tag = "Collectables");
	}

	// An enemy bullet: bullets and spells find it by its layer; it names its owner when it hits the auto.
	static T Shot<T>(T shot, Kind owner) where T : EnemyBullet
	{
		// The layer is looked up by name at run time.
		shot.gameObject.layer = LayerMask.NameToLayer("EnemyBullet");
		shot.m_Owner = owner;
		return shot;
	}

	static T Shot<T>(string name, Transform parent, Kind owner, float x, float y) where T : EnemyBullet
	{
		// Always a 0.6 by 0.6 trigger at the given point.
		return Shot(Part<T>(name, parent, x, y, 0.6f, 0.6f), owner);
	}

	// A hazard whose named body (or none) stays free to fall once its code lets it go, as the editor left it.
	static DynamicLoader.ObjectDefine Loose(DynamicLoader.ObjectDefine define, string body, float gravityScale = 0f)
	{
		// Searches inactive children too and frees every body with that name, not only the first.
		foreach (Rigidbody2D rb in define.m_Prefab.GetComponentsInChildren<Rigidbody2D>(true))
			if (rb.name == body) { rb.isKinematic = false; rb.gravityScale = gravityScale; }
		return define;
	}

	static T Part<T>(string name, Transform parent, float x, float y, float width = 0f, float height = 0f) where T : Component
	{
		// A width of zero, the default, leaves the part with no collider.
		return At(name, parent, x, y, null, width, height).AddComponent<T>();
	}

	static GameObject At(string name, Transform parent, float x, float y, string tag = null, float width = 0f, float height = 0f)
	{
		GameObject go = Build.Object(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0f);
		if (tag != null) go.tag = tag;
		// A height is used only when a width is given.
		if (width > 0f) Box(go, width, height, true);
		return go;
	}

	static Transform[] Path(Transform parent, params float[] xy)
	{
		// Reads the numbers as x, y pairs: four numbers give two points; a trailing odd number is
		// ignored.
		Transform[] points = new Transform[xy.Length / 2];
		for (int i = 0; i < points.Length; i++) points[i] = At("Way Point", parent, xy[2 * i], xy[2 * i + 1]).transform;
		return points;
	}

	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Loads "Name 0" to "Name count-1"; a missing sprite leaves its slot null.
		for (int i = 0; i < count; i++) sprites[i] = Resources.Load<Sprite>(name + " " + i);
		return sprites;
	}
}
