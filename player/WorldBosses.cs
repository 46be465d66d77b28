// The boss of each world (level index 7): the Boss Activator the auto reaches, the boss it brings in with its parts, the moves its
// animation plays, and the failed screen's boss progress.
using System;
using UnityEngine;
using UnityEngine.UI;
using Kind = DynamicLoader.eObjectName;

public static partial class Scenes
{
	// The boss's moves, as its animation's events play them in Unity: while the fight runs, each beat calls the next move on its part
	// (on a new copy of it made at the move's point when asked); a bullet the part hands back leaves from that point the way it faces.
	public class BossMoves : MonoBehaviour
	{
		/// <summary>
		/// One step of the fight: the component to call, the name of its public parameterless
		/// method, an optional point, and whether to call a fresh copy made at that point.
		/// </summary>
		[Serializable]
		public class Move { public Component m_Part; public string m_Call; public Transform m_At; public bool m_Copy; }

		public Move[] m_Moves;
		public float m_Beat = 1f;
		/// <summary>
		/// Seconds gathered since the last beat, counted only while the fight runs.
		/// </summary>
		float m_Time;
		/// <summary>
		/// Counts every move played, so the modulo below cycles through the moves in order.
		/// </summary>
		int m_Next;

		void Update()
		{
			Game game = Game.Instance;
			// The conditions short-circuit, so time is added only while the boss is active and the
			// game is neither over nor paused.
			if (!GetComponent<Boss>().m_Active || game.m_GameOver || game.m_Paused || (m_Time += Time.deltaTime) < m_Beat) return;
			// Reset to zero rather than reduced by the beat, so any overshoot past the beat is
			// dropped.
			m_Time = 0f;
			// With three moves the beats play moves 0, 1, 2, 0, 1 and so on; each Moves call here
			// passes at least one move, as an empty array would make the modulo divide by zero.
			Move move = m_Moves[m_Next++ % m_Moves.Length];
			// A copy needs m_At, since it is placed at that point's position and rotation.
			Component part = move.m_Copy ? Instantiate(move.m_Part, move.m_At.position, move.m_At.rotation) : move.m_Part;
			// GetMethod with no parameter types finds a public method that takes no arguments; a
			// void method returns null, so the cast gives no bullet.
			EnemyBullet bullet = part.GetType().GetMethod(move.m_Call, Type.EmptyTypes).Invoke(part, null) as EnemyBullet;
			// A bullet is fired only when the call hands one back and the move has a point; pool
			// moves hand one back from GetFreeBullet.
			if (bullet == null || move.m_At == null) return;
			bullet.transform.position = move.m_At.position;
			bullet.transform.rotation = move.m_At.rotation;
			// Fired along the point's negative right axis, toward the auto when the point is
			// unrotated.
			bullet.Fire(-move.m_At.right);
		}
	}

	/// <summary>
	/// The failed screen's boss bar and the activator are built for every world; the endless world
	/// stops there with no boss, its activator left at the origin.
	/// </summary>
	static void Bosses(string world, LevelFailedScreen failed)
	{
		failed.m_BossProgressBar = Build.Object("Boss Progress Bar", failed.transform);
		failed.m_BossProgressText = Label("Boss Health", failed.m_BossProgressBar.transform);
		failed.m_BossMainProgressBar = Build.Add<Image>("Boss Bar", failed.m_BossProgressBar.transform);

		BossActivator activator = Build.Add<BossActivator>("Boss Activator");
		Box(activator.gameObject, 1f, 100f, true);
		Transform spawn = activator.m_SpawnPosition = Build.Object("Spawn Position", activator.transform).transform;
		if (world == "Infinite") return;
		activator.transform.position = new Vector3(30f, 0f, 0f);
		// The spawn point is 25 further on from an activator at x 30, so 55 in world space.
		spawn.localPosition = new Vector3(25f, 0f, 0f);
		Boss boss;
		Transform at;
		switch (world)
		{
			case "Town":
				boss = Body(activator, "Cat", Kind.O_BOSS_CAT);
				TownBossLaser laser = Build.Add<TownBossLaser>("Eye Laser", boss.transform);
				laser.transform.localPosition = new Vector3(-1f, 1f, 0f);
				laser.m_ActivateSound = SoundManager.eSounds.LEVEL_CAT_MACHINE_FIRE;
				laser.m_LaserSpawnPosition = Build.Object("Laser Start", laser.transform).transform;
				laser.m_LaserEndPosition = Build.Object("Laser End", laser.transform).transform;
				// The laser ends 24 units behind where it starts, across the auto's path.
				laser.m_LaserEndPosition.localPosition = new Vector3(-24f, 0f, 0f);
				using (Engine.PrefabScope())
				{
					laser.m_LaserPrefab = Build.Add<LockReleaseObject>("Laser");
					Beam("Beam", laser.m_LaserPrefab.transform).GetComponent<Damager>().m_Damage = 50;
				}
				BossBombMachine cannon = Bombs("Cat Machine", boss.transform, boss, "Bomb", -2.5f, 2.5f, new Vector2(-6f, 0f));
				cannon.m_BossBombPrefab.m_RigidBody.gravityScale = 0.2f;
				cannon.m_BossBombPrefab.m_ImpactEffect = ExplosionEffect.eExplosionEffect.EFFECT_DYNAMITE_EXPLOSION;
				cannon.m_BossBombPrefab.m_HitSoundEffect = SoundManager.eSounds.LEVEL_DYNAMITE_EXPLOSION;
				// Laser and cannon take turns, one every two seconds.
				Moves(boss, 2f, Move(laser, "Activate"), Move(cannon, "Action"));
				break;
			case "Ocean":
				boss = Body(activator, "Sea Horse", Kind.O_BOSS_SEA_HORSE);
				at = Point("Mouth", boss, -2.5f, 1f);
				// Every 1.2 seconds the mouth takes the next of three pools in turn: shots, baby
				// piranas, baby sea horses.
				Moves(boss, 1.2f, Pool<SeaHorseBullet>(boss, "Sea Horse Shot", at), Pool<BabyPirana>(boss, "Baby Pirana", at), Pool<BabySeaHorse>(boss, "Baby Sea Horse", at));
				break;
			case "Forest":
				boss = Body(activator, "Rat King", Kind.O_BOSS_RAT);
				BossRat rat;
				using (Engine.PrefabScope())
				{
					rat = Build.Add<BossRat>("Rat");
					rat.tag = "Enemy";
					Box(rat.gameObject, 1f, 0.8f, true).offset = new Vector2(0f, 0.4f);
					rat.m_RigidBody = rat.gameObject.AddComponent<Rigidbody2D>();
					rat.m_RigidBody.gravityScale = 0f;
					rat.gameObject.AddComponent<ObjectIDCard>().m_ObjectID = Kind.O_BOSS_RAT;
				}
				// Each beat copies the rat prefab at the rat hole and activates the copy.
				Moves(boss, 1.5f, Move(rat, "Activate", Point("Rat Hole", boss, -2.5f, 0f), true));
				break;
			case "City":
				boss = Body(activator, "Alien", Kind.O_BOSS_ALIEN);
				BossAlienShip ship = Build.Add<BossAlienShip>("Alien Ship", boss.transform);
				ship.transform.localPosition = new Vector3(0f, 6f, 0f);
				BossAlienCreature creature = ship.m_BossAlienCreature = Shot<BossAlienCreature>("Alien Creature", ship.transform, Kind.O_BOSS_ALIEN);
				creature.m_FireSound = SoundManager.eSounds.LEVEL_SOUND_NONE;
				creature.m_BombSpawnPosition = Build.Object("Gun", creature.transform).transform;
				creature.m_BossAlienCreatureBullet = Shot<EnemyBullet>("Alien Shot", creature.transform, Kind.O_BOSS_ALIEN);
				creature.m_BossAlienCreatureBullet.m_Damage = 25;
				// The ship is brought in, then fires, then the creature fires, one per second.
				Moves(boss, 1f, Move(ship, "BringIn"), Move(ship, "Fire"), Move(creature, "Fire"));
				break;
			default:
				// Every world not matched above gets this boss.
				boss = Body(activator, "Osa", Kind.O_BOSS_OSA);
				BossChicken chicken = Build.Add<BossChicken>("Chicken", spawn);
				BossBombMachine layer = Bombs("Egg Layer", chicken.transform, boss, "Egg", -2.5f, 3f, new Vector2(-8f, 2f));
				layer.m_BossBombPrefab.m_RigidBody.gravityScale = 0.5f;
				layer.m_BossBombPrefab.m_ImpactEffect = ExplosionEffect.eExplosionEffect.EFFECT_EGG_SHELL_BREAK;
				layer.m_BossBombPrefab.m_HitSoundEffect = SoundManager.eSounds.LEVEL_EGG_CRACK;
				Moves(boss, 1.5f, Move(layer, "Action"));
				break;
		}
	}

	// The boss's body: shot at as "Boss", glowing where hit, smoking more as its health drops below each quarter.
	static Boss Body(BossActivator activator, string name, Kind kind)
	{
		Boss boss = activator.m_Boss = Build.Add<Boss>(name);
		boss.m_BossName = name;
		boss.tag = "Boss";
		// A 4 by 10 trigger raised 2 so the box's bottom sits at the boss's origin.
		Box(boss.gameObject, 4f, 10f, true).offset = new Vector2(0f, 2f);
		boss.gameObject.AddComponent<ObjectIDCard>().m_ObjectID = kind;
		GameObject glow = Build.Object("Glow", boss.transform);
		glow.AddComponent<GlowSpots>().m_Image = glow.AddComponent<SpriteRenderer>();
		boss.m_DamageSmokeStates = new Boss.DamageSmokeStates[3];
		for (int i = 0; i < 3; i++)
		{
			// The three states are named "Smoke below 75%", "50%" and "25%": index 0 gives 75 - 0
			// = 75.
			boss.m_DamageSmokeStates[i] = new Boss.DamageSmokeStates { m_EnableObject = Build.Object("Smoke below " + (75 - 25 * i) + "%", boss.transform) };
			boss.m_DamageSmokeStates[i].m_EnableObject.SetActive(false);
		}
		using (Engine.PrefabScope()) boss.m_ExplosionEffect = Build.Add<ParticleSystem>("Boss Explosion");
		// Filled after the fields above are set, so only what is left gets placeholders; the boss
		// then starts inactive.
		Build.Fill(boss).gameObject.SetActive(false);
		return boss;
	}

	// A machine of the boss that throws its bombs from a point; the auto's bullets burst them.
	static BossBombMachine Bombs(string name, Transform parent, Boss boss, string bomb, float x, float y, Vector2 force)
	{
		BossBombMachine machine = Build.Add<BossBombMachine>(name, parent);
		machine.m_BossIDCard = boss.GetComponent<ObjectIDCard>();
		machine.m_MachinePart = Build.Object("Moving Part", machine.transform);
		machine.m_BombSpawnPosition = Build.Object(bomb + " Spawn", machine.transform).transform;
		machine.m_BombSpawnPosition.localPosition = new Vector3(x, y, 0f);
		machine.m_Force = force;
		using (Engine.PrefabScope())
		{
			// The bomb prefab's transform doubles as its effect spawn point, so its impact effect
			// starts where it lands.
			BossBomb shell = machine.m_BossBombPrefab = Build.Add<BossBomb>(bomb);
			shell.tag = "Obstacles";
			shell.m_RigidBody = shell.gameObject.AddComponent<Rigidbody2D>();
			shell.m_BoxCollider = Box(shell.gameObject, 0.6f, 0.6f, true);
			shell.m_EffectSpawnPosition = shell.transform;
		}
		return machine;
	}

	static Transform Point(string name, Boss boss, float x, float y)
	{
		Transform point = Build.Object(name, boss.transform).transform;
		point.localPosition = new Vector3(x, y, 0f);
		return point;
	}

	// An enemy bullet of the boss, out of play until fired: the auto's bullets shoot it down.
	static T Shot<T>(string name, Transform parent, Kind owner) where T : EnemyBullet
	{
		// Besides the body and layer, this form marks the shot destroyed, gives it a kinematic
		// body and deactivates it, so it stays out of play until fired.
		T shot = Shot<T>(name, parent, owner, 0f, 0f);
		shot.m_Destroyed = true;
		shot.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		shot.gameObject.SetActive(false);
		return shot;
	}

	static BossMoves.Move Pool<T>(Boss boss, string name, Transform at) where T : EnemyBullet
	{
		BossBulletsCollector pool = Build.Add<BossBulletsCollector>(name + "s", boss.transform);
		// Each pool holds three bullets.
		pool.m_Count = 3;
		using (Engine.PrefabScope()) pool.m_BulletPrefab = Shot<T>(name, null, Kind.O_BOSS_SEA_HORSE);
		// Zero gravity so the pooled bullets fly straight from the mouth.
		pool.m_BulletPrefab.GetComponent<Rigidbody2D>().gravityScale = 0f;
		pool.m_BulletPrefab.m_Damage = 20;
		// The pool's GetFreeBullet is called at the point, and BossMoves fires whatever bullet it
		// returns from there.
		return Move(pool, "GetFreeBullet", at);
	}

	static BossMoves.Move Move(Component part, string call, Transform at = null, bool copy = false)
	{
		return new BossMoves.Move { m_Part = part, m_Call = call, m_At = at, m_Copy = copy };
	}

	static void Moves(Boss boss, float beat, params BossMoves.Move[] moves)
	{
		BossMoves driver = boss.gameObject.AddComponent<BossMoves>();
		driver.m_Beat = beat;
		driver.m_Moves = moves;
	}
}
