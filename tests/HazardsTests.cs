/*
 * Spawns hazards, enemies and bullets beside the player's vehicle in a running level and checks
 * their damage, release, reset and removal at the left bound. World starts level 1 of a world with
 * the level end pushed out of reach. Spawn sends a kind through a temporary ObjectSpawner and
 * DynamicLoader.ObjectHit, then finds the new object by comparing the ObjectIDCard sets before and
 * after. DynamicLoader.Reset is called between cases to put spawned objects back, and Auto always
 * reads the current vehicle from Game.Instance.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Kind = DynamicLoader.eObjectName;

public class HazardsTests
{
	// A world at level 1 with the run under way: workshop left, countdown over, the level's end out of reach.
	static Host World(string world)
	{
		Fresh.DataFolder();
		PlayerPrefs.SetInt("LevelIndex", 1);
		PlayerPrefs.SetInt("LevelLoad", 1);
		PlayerPrefs.SetInt("LIVES", 3);
		Host host = Fresh.Play(world, true);
		host.Run("wait 1");
		host.Run("click Close");
		// Index 1 matches the LevelIndex set above; moving that level's end far off keeps the run
		// going.
		PartInfo.Instance.m_InfoDefines[1].m_EndPosition = 100000f;
		host.Run("wait 3.5");
		return host;
	}

	static Vehicle Auto { get { return Game.Instance.m_PlayerVehicle; } }

	// Spawns a kind as its spawner would, dx ahead of the auto; returns the object it brought in.
	static ObjectIDCard Spawn(Kind kind, float dx, float y)
	{
		// Cards present before the spawn are skipped, so Single picks the one new card of this
		// kind; it throws if there is none or more than one.
		ObjectIDCard[] before = Object.FindObjectsOfType<ObjectIDCard>();
		ObjectSpawner spawner = new GameObject("Test Spawner").AddComponent<ObjectSpawner>();
		spawner.SetObjectSpawner(0f, kind, new Vector3(Auto.transform.position.x + dx, y, 0f), Quaternion.identity, Vector3.one, 1);
		DynamicLoader.Instance.ObjectHit(spawner);
		// Only the spawner is destroyed; the object it brought in stays for the test.
		Object.Destroy(spawner.gameObject);
		return Object.FindObjectsOfType<ObjectIDCard>().Single(c => c.m_ObjectID == kind && !before.Contains(c));
	}

	// Takes the level's own objects out, so that only what a test spawns meets the auto.
	static void WithoutLevelObjects()
	{
		foreach (ObjectSpawner spawner in Object.FindObjectsOfType<ObjectSpawner>()) Object.Destroy(spawner.gameObject);
	}

	// Spawns a hazard ahead of the auto, shoots its lock a moment later and drives past it.
	static void ShootTheLockAndPass(Host host, Kind kind, float ahead)
	{
		ObjectIDCard card = Spawn(kind, ahead, 0f);
		host.Run("wait 0.2");
		card.GetComponentInChildren<LockRelease>().Release();
		host.Run("wait 2");
		// Two seconds after the shot, the auto must be more than 3 units past the hazard.
		Assert.True(Auto.transform.position.x > card.transform.position.x + 3f);
	}

	static string State(ObjectIDCard card)
	{
		// Each transform, inactive ones included, gives its active flag and position to two
		// decimals, as in True12.00,0.00, so any move or toggle changes the string; a destroyed
		// card gives gone.
		return card == null ? "gone" : string.Join(";", card.GetComponentsInChildren<Transform>(true).Select(t =>
			t.gameObject.activeSelf + t.position.x.ToString("F2") + "," + t.position.y.ToString("F2")));
	}

	[Fact]
	public void EveryKindInTheLevelDataActsNextToTheAuto()
	{
		List<string> idle = new List<string>();
		foreach (string world in new[] { "Town", "Ocean", "Forest", "City", "Sky" })
		{
			Dictionary<string, float> kinds = new Dictionary<string, float>();
			// Reads level files 0 to 6 of the world; the greedy .* takes the last y on the
			// element's line, and TryAdd keeps the first y seen for each name.
			for (int i = 0; i < 7; i++)
				foreach (Match m in Regex.Matches(Resources.Load<TextAsset>("Levels/" + world.ToLowerInvariant() + "_" + i).text, "name=\"(\\w+)\".*y=\"([-.\\d]+)\""))
					kinds.TryAdd(m.Groups[1].Value, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
			Host host = World(world);
			// Health so high that no kind can end the run.
			Auto.m_MaxHealth = Auto.m_Health = 1000000;
			foreach (KeyValuePair<string, float> pair in kinds)
			{
				// The data name in upper case must be an enum member, or Parse throws.
				Kind kind = System.Enum.Parse<Kind>(pair.Key.ToUpperInvariant());
				int health = Auto.m_Health;
				ObjectIDCard card = Spawn(kind, 13f, pair.Value);
				string before = State(card);
				host.Run("wait 1.5");
				// A kind acts if it hurt the auto itself, left a bullet of its kind with no card
				// above it, or changed its State; a still one gets its locks shot and one more
				// second before it counts as idle.
				bool hurt = Auto.m_Health < health && Auto.m_LastDamager == kind;
				bool fired = Object.FindObjectsOfType<EnemyBullet>().Any(b => b.m_Owner == kind && b.GetComponentInParent<ObjectIDCard>() == null);
				if (!hurt && !fired && State(card) == before && card != null)
				{
					foreach (LockRelease lockRelease in card.GetComponentsInChildren<LockRelease>()) lockRelease.Release();
					host.Run("wait 1");
					if (State(card) == before) idle.Add(pair.Key);
				}
				// Clears this kind before the next one spawns.
				DynamicLoader.Instance.Reset();
			}
			Assert.DoesNotContain("Exception", Fresh.Log);
			Assert.False(Game.Instance.m_GameOver);
		}
		Assert.Empty(idle);
	}

	[Fact]
	public void AHazardIsReleasedOnceAndThenHurtsNoMore()
	{
		Host host = World("Ocean");
		LockReleaseObject rock = Spawn(Kind.O_OCEAN_ROCK, 0f, 0f).GetComponent<LockReleaseObject>();
		host.Run("wait 0.1");
		// Spawned at the auto, the rock hits at once for its own and its breaker's damage; a
		// repeated trigger must not hurt again.
		Assert.Equal(100 - rock.m_Damage - rock.m_Breaker.m_Damage, Auto.m_Health);
		Assert.True(rock.m_Released);
		Messages.Send(rock, "OnTriggerEnter2D", Auto.GetComponent<Collider2D>());
		Assert.Equal(100 - rock.m_Damage - rock.m_Breaker.m_Damage, Auto.m_Health);

		OceanSpike spike = Spawn(Kind.O_OCEAN_SPIKE, 20f, 5f).GetComponent<OceanSpike>();
		LockRelease spikeLock = spike.GetComponentInChildren<LockRelease>();
		host.Run("wait 0.5");
		float y = spike.transform.position.y;
		spikeLock.Release();
		// After release the spike moves by m_MoveBy within 2.2 seconds, checked to two decimals,
		// with its collider off; a second release must not move it further.
		host.Run("wait 2.2");
		Assert.Equal(y + spike.m_MoveBy, spike.transform.position.y, 2);
		Assert.False(spike.GetComponent<Collider2D>().enabled);
		spikeLock.Release();
		host.Run("wait 2.2");
		Assert.Equal(y + spike.m_MoveBy, spike.transform.position.y, 2);
	}

	[Fact]
	public void TheTownLaserSwitchesItsBeamOnAndOffAndTheBeamHurtsWhileOn()
	{
		Host host = World("Town");
		WithoutLevelObjects();
		TownLaser laser = Spawn(Kind.O_TOWN_LASER, 40f, 0f).GetComponent<TownLaser>();
		bool on = false, offAgain = false;
		// Up to 300 steps of 0.02 seconds, six seconds, to see the beam come on and then go off.
		for (int i = 0; i < 300 && !offAgain; i++)
		{
			host.Run("wait 0.02");
			on |= laser.m_LaserObject.activeSelf;
			offAgain = on && !laser.m_LaserObject.activeSelf;
		}
		Assert.True(offAgain);
		while (!laser.m_LaserObject.activeSelf) host.Run("wait 0.02");
		laser.transform.position = Auto.transform.position + new Vector3(2f, 0f, 0f);
		host.Run("wait 1");
		// With the laser 2 units ahead, the auto loses the laser's, its breaker's and the beam's
		// damage, each exactly once within the second.
		Assert.Equal(100 - laser.m_Damage - laser.m_Breaker.m_Damage - laser.m_LaserObject.GetComponent<Damager>().m_Damage, Auto.m_Health);
	}

	[Fact]
	public void HazardsWhoseReleaseMovesTheirPartsHurtNoMoreOnceTheirLockIsShot()
	{
		Host host = World("Town");
		WithoutLevelObjects();
		ShootTheLockAndPass(host, Kind.O_TOWN_BALANCER, 15f);
		ShootTheLockAndPass(host, Kind.O_TOWN_WOOD_BAR, 15f);
		Assert.Equal(100, Auto.m_Health);
	}

	[Fact]
	public void ASpikeTrapShotJustAheadOfTheAutoLiftsItsBreakerOutOfTheWay()
	{
		Host host = World("Forest");
		WithoutLevelObjects();
		ShootTheLockAndPass(host, Kind.O_FOREST_SPIKE_TRAP, 10f);
		Assert.Equal(100, Auto.m_Health);
	}

	[Fact]
	public void AnUmbrellaReleasedOrResetBeforeItsThrowStopsAndThrowsNothing()
	{
		Host host = World("Sky");
		WithoutLevelObjects();
		// The first pass shoots the lock and the second resets the loader, each 0.2 seconds after
		// the spawn.
		foreach (bool reset in new[] { false, true })
		{
			ObjectIDCard card = Spawn(Kind.O_SKY_UMBRELLA, 40f, 3f);
			SkyUmbrella umbrella = card.GetComponent<SkyUmbrella>();
			host.Run("wait 0.2");
			if (reset) DynamicLoader.Instance.Reset();
			else card.GetComponentInChildren<LockRelease>().Release();
			Vector3 at = umbrella.transform.position;
			host.Run("wait 2");
			// The umbrella must not move in the next two seconds, and its rigidbody must stay
			// kinematic.
			Assert.Equal(at, umbrella.transform.position);
			Assert.True(umbrella.m_Umbrella.m_RigidBody.isKinematic);
		}
	}

	[Fact]
	public void ASkyBarrierRunAgainCarriesItsPiecesWithIt()
	{
		Host host = World("Sky");
		WithoutLevelObjects();
		ObjectIDCard card = Spawn(Kind.O_SKY_BARRIER, 10f, 0f);
		SkyBarrier barrier = card.GetComponent<SkyBarrier>();
		Transform piece = barrier.m_BarrierPieces[0].transform;
		Vector3 offset = piece.position - barrier.transform.position;
		host.Run("wait 2");
		// Two seconds of the run move the piece off its starting place beside the barrier.
		Assert.NotEqual(offset, piece.position - barrier.transform.position);
		DynamicLoader.Instance.Reset();
		// After Reset the same barrier spawns again, with its piece back at the first offset and
		// staying there.
		Assert.Same(card, Spawn(Kind.O_SKY_BARRIER, 40f, 0f));
		Assert.Equal(offset, piece.position - barrier.transform.position);
		host.Run("wait 0.3");
		Assert.Equal(offset, piece.position - barrier.transform.position);
	}

	[Fact]
	public void ResetPutsAHazardBackAsItCame()
	{
		Host host = World("Sky");
		ObjectIDCard card = Spawn(Kind.O_SKY_SPIKE, 2f, 6f);
		SkySpike sky = card.GetComponent<SkySpike>();
		Transform spike = sky.m_Spike.transform;
		Vector3 start = spike.localPosition;
		sky.m_Breaker.Break();
		host.Run("wait 1");
		// Breaking the breaker drops the spike more than one unit within a second.
		Assert.True(spike.localPosition.y < start.y - 1f);
		Assert.True(sky.m_Breaker.m_Broken);

		// Reset must deactivate the hazard and restore the spike's position, its kinematic body
		// and an unbroken breaker with its collider on; the next spawn reuses the card.
		DynamicLoader.Instance.Reset();
		Assert.False(card.gameObject.activeSelf);
		Assert.False(sky.m_Active);
		Assert.Equal(start, spike.localPosition);
		Assert.True(spike.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(sky.m_Breaker.m_Broken);
		Assert.True(sky.m_Breaker.GetComponent<Collider2D>().enabled);
		Assert.Same(card, Spawn(Kind.O_SKY_SPIKE, 30f, 6f));
		Assert.True(sky.m_Active);
	}

	[Fact]
	public void PassingTheLeftBoundEndsHazardsEnemiesAndBullets()
	{
		Host host = World("Forest");
		// This is the offset from the auto to the left bound, so the spawns below land on the
		// bound itself.
		float bound = GameObject.Find("Bounds Left").transform.position.x - Auto.transform.position.x;
		LockReleaseObject trap = Spawn(Kind.O_FOREST_SPIKE_TRAP, bound, 0f).GetComponent<LockReleaseObject>();
		Enemy bug = Spawn(Kind.O_BUG, bound, 1f).GetComponent<Enemy>();
		EnemyBullet seed = Spawn(Kind.O_PLANT_BULLET, bound, 1f).GetComponent<EnemyBullet>();
		// Within 0.1 seconds each of the three must be ended, and the auto must be unhurt.
		host.Run("wait 0.1");
		Assert.False(trap.gameObject.activeSelf || trap.m_Active);
		Assert.True(bug.m_Dead);
		Assert.False(bug.gameObject.activeSelf);
		Assert.True(seed.m_Destroyed);
		Assert.False(seed.gameObject.activeSelf);
		Assert.Equal(100, Auto.m_Health);
	}
}
