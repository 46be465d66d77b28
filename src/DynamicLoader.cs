/*
 * Turns a level's XML data into trigger spawners and a pool of prefab instances, then places and
 * restarts a pooled instance each time a spawner is hit. Parse reads each entry through m_Parser
 * and keeps only names that map to an eObjectName with a prefab in m_Objects. For each kept entry
 * it makes a child object with a trigger box and an ObjectSpawner. FillObjectPool must run after
 * Parse, since it sizes the pool from the spawners. ObjectHit takes an inactive pooled instance of
 * the spawner's kind, or makes one, and restarts it. Reset re-arms the spawners and hides the
 * pool, and DestroyAll removes both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DynamicLoader : MonoBehaviour
{
	// One value for each kind of object a level's data names, written in the data in lower case ("o_town_clapper").
	public enum eObjectName
	{
		O_COCKROACH,
		O_TOWN_BALANCER,
		O_TOWN_BLADER,
		O_TOWN_BOMBER,
		O_TOWN_BOSS_LASER,
		O_TOWN_CLAPPER,
		O_TOWN_CONTROLLABLE_BAR,
		O_TOWN_DYNAMITE_SPIKE,
		O_TOWN_HANGING_CRATE,
		O_TOWN_LASER,
		O_TOWN_LASER_BEAM,
		O_TOWN_MOVING_BAR,
		O_TOWN_SPIKE_BANGER,
		O_TOWN_WOOD_BAR,
		O_TOWN_WOOD_BLOCKADE,
		O_TOWN_WOOD_PLATFORM,
		O_BOSS_CAT,
		O_BOSS_RAT,
		O_BOSS_ALIEN,
		O_BOSS_OSA,
		O_OCEAN_ARROW_GLASS,
		O_OCEAN_CAVE,
		O_OCEAN_ENCLOSE,
		O_OCEAN_FIRE_MACHINE,
		O_OCEAN_GLASS_DOOR,
		O_OCEAN_LASER,
		O_OCEAN_MINE,
		O_OCEAN_RAZOR,
		O_OCEAN_ROCK,
		O_OCEAN_SPIKE,
		O_SEA_HORSE_BULLET,
		O_LASER_BULLET,
		O_FOREST_SPIKE_TRAP,
		O_RABBIT,
		O_BEE,
		O_BEE_BULLET,
		O_BUG,
		O_COCONUT,
		O_SPIKES,
		O_STONES,
		O_PLANT_BULLET,
		O_WEB_FIRE_BULLET,
		O_CITY_BOUNCER,
		O_CITY_BOUNCER_BALL,
		O_CITY_BULB,
		O_CITY_CREATURE_CABIN,
		O_CITY_MIRROR,
		O_CITY_ROTATE_GUN,
		O_CITY_TRANSFORM_WHEEL,
		O_BAT,
		O_DUSTBIN,
		O_PIPE,
		O_DYNAMITE,
		O_COLLECTABLE,
		O_SKY_ALIEN_SHIP,
		O_SKY_BALLOON,
		O_SKY_BARRIER,
		O_SKY_CHAIN,
		O_SKY_CYCLE,
		O_SKY_SPIKE,
		O_SKY_UMBRELLA,
		O_BUG_BOMB,
		O_BOSS_SEA_HORSE,
		O_TOTAL
	}

	[Serializable]
	public class ObjectDefine
	{
		public eObjectName m_Name;
		public GameObject m_Prefab;
		public Sprite m_PreviewImage;
	}

	/// <summary>
	/// Set by the first loader to wake and cleared only when that same loader is destroyed; a
	/// second loader leaves it untouched.
	/// </summary>
	public static DynamicLoader Instance = null;

	/// <summary>
	/// Searched linearly by GetDefine: the first entry with the matching kind and a non-null prefab
	/// wins, so entries without a prefab never count.
	/// </summary>
	public ObjectDefine[] m_Objects = new ObjectDefine[0];

	/// <summary>
	/// Handed unchanged to every spawner Parse makes.
	/// </summary>
	public float m_SpawnDistance = 30f;

	/// <summary>
	/// Size of each spawner's trigger box, 1 wide and 100 tall by default.
	/// </summary>
	public Vector2 m_SpawnerSize = new Vector2(1f, 100f);

	/// <summary>
	/// Appended to the world name in GetLevelFile and passed to every spawner, e.g. 1 with town
	/// gives Levels/town_1.
	/// </summary>
	public int m_CurrentLoadIndex;

	public ZXMLParser m_Parser;

	/// <summary>
	/// While false, ObjectHit returns at once and nothing is placed; YesSpawn and NoSpawn switch
	/// it.
	/// </summary>
	private bool m_Spawn = true;

	/// <summary>
	/// Every spawner made by Parse, in data order; only DestroyAll empties it.
	/// </summary>
	private List<ObjectSpawner> m_Spawners = new List<ObjectSpawner>();

	/// <summary>
	/// Every instance AddToPool ever made, active or not; entries whose objects were destroyed read
	/// as null, so the loops skip nulls.
	/// </summary>
	private List<ObjectIDCard> m_Pool = new List<ObjectIDCard>();

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// The level's file: Resources/Levels/<world>_<index>.xml, e.g. Levels/town_1.
	public string GetLevelFile()
	{
		return "Levels/" + Game.Instance.GetLevelName() + "_" + m_CurrentLoadIndex;
	}

	// Reads the level's objects and puts a spawner m_SpawnDistance before each, which the auto's arrival sets off.
	public void Parse()
	{
		string file = GetLevelFile();
		// Checked first, so a missing file only logs a warning and leaves no spawners.
		if (Resources.Load(file, typeof(TextAsset)) == null)
		{
			Debug.LogWarning("No level data: " + file);
			return;
		}

		m_Parser.Initialize(file);
		for (int i = 0; i < m_Parser.GetCount(); i++)
		{
			string name = m_Parser.GetValueAt(i, "name");
			eObjectName kind;
			// Enum names are upper case, so "o_town_clapper" becomes O_TOWN_CLAPPER; unknown names
			// and kinds without a prefab are skipped, so every spawner made here names a kind that
			// had a prefab at parse time.
			if (!Enum.TryParse(name.ToUpperInvariant(), out kind) || GetDefine(kind) == null)
			{
				Debug.LogWarning("No object " + name + " for " + file);
				continue;
			}

			Vector3 position = new Vector3(m_Parser.GetFloatValueAt(i, "x"), m_Parser.GetFloatValueAt(i, "y"), 0f);
			Quaternion rotation = Quaternion.Euler(0f, 0f, m_Parser.GetFloatValueAt(i, "rotation"));
			// One value scales all three axes: 2 gives (2, 2, 2).
			Vector3 scale = Vector3.one * m_Parser.GetFloatValueAt(i, "scale", 1f);

			GameObject go = new GameObject("Spawner " + name);
			// Parented under the loader, so DestroyAll removes it together with the pool.
			go.transform.SetParent(transform, false);
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			// A trigger reports overlaps without blocking anything.
			box.isTrigger = true;
			box.size = m_SpawnerSize;
			ObjectSpawner spawner = go.AddComponent<ObjectSpawner>();
			spawner.SetObjectSpawner(m_SpawnDistance, kind, position, rotation, scale, m_CurrentLoadIndex);
			m_Spawners.Add(spawner);
		}
	}

	// As many of each kind as the level holds, made ahead and kept inactive until their spawner is reached.
	public void FillObjectPool()
	{
		foreach (ObjectSpawner spawner in m_Spawners)
		{
			// For each spawner, this counts how many spawners share its kind and how many
			// instances of that kind exist, then makes up the shortfall. With three clapper
			// spawners, the first pass makes three instances, and the next two passes find three
			// and add none.
			int needed = 0, pooled = 0;
			foreach (ObjectSpawner s in m_Spawners)
			{
				if (s.m_Object == spawner.m_Object) needed++;
			}
			foreach (ObjectIDCard card in m_Pool)
			{
				if (card != null && card.m_ObjectID == spawner.m_Object) pooled++;
			}
			for (; pooled < needed; pooled++)
			{
				// Pooled objects start inactive, which is what ObjectHit looks for.
				AddToPool(spawner.m_Object).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Instantiates the kind's prefab under the loader and reuses an ObjectIDCard on the prefab or
	/// adds one. It then lets any InitObstacle receiver set itself up and records the card. Callers
	/// check first that the kind has a define, because a null define is not handled here.
	/// </summary>
	ObjectIDCard AddToPool(eObjectName kind)
	{
		GameObject go = Instantiate(GetDefine(kind).m_Prefab, transform);
		ObjectIDCard card = go.GetComponent<ObjectIDCard>();
		if (card == null)
		{
			card = go.AddComponent<ObjectIDCard>();
		}
		card.m_ObjectID = kind;
		go.SendMessage("InitObstacle", SendMessageOptions.DontRequireReceiver);
		m_Pool.Add(card);
		return card;
	}

	public void ObjectHit(ObjectSpawner spawner)
	{
		// This guard also covers AddToPool below, which needs a define.
		if (!m_Spawn || GetDefine(spawner.m_Object) == null)
		{
			return;
		}

		ObjectIDCard card = null;
		// The first inactive instance of the kind is reused; only when all of them are in use is a
		// new one made, so the pool can grow during play.
		foreach (ObjectIDCard c in m_Pool)
		{
			if (c != null && c.m_ObjectID == spawner.m_Object && !c.gameObject.activeSelf)
			{
				card = c;
				break;
			}
		}
		if (card == null)
		{
			card = AddToPool(spawner.m_Object);
		}

		GameObject go = card.gameObject;
		// The object is active before any restart call. The second SetActive makes sure it stays
		// active after LockReleaseObject.Reset, whatever Reset does to it.
		go.SetActive(true);
		LockReleaseObject lockRelease = go.GetComponent<LockReleaseObject>();
		if (lockRelease != null)
		{
			lockRelease.Reset();
			go.SetActive(true);
		}

		go.transform.localPosition = spawner.m_Position;
		go.transform.localRotation = spawner.m_Rotation;
		// A zero scale is taken as unset and keeps the prefab's own scale.
		if (spawner.m_LocalScale != Vector3.zero)
		{
			go.transform.localScale = spawner.m_LocalScale;
		}

		Enemy enemy = go.GetComponent<Enemy>();
		Obstacle obstacle = go.GetComponent<Obstacle>();
		Breaker breaker = go.GetComponent<Breaker>();
		// Only one restart path runs, tried in this order: lock-release, enemy, obstacle, breaker,
		// collectable, bullet. An enemy that also carries a LockReleaseObject is restarted only
		// through the lock-release path.
		if (lockRelease != null)
		{
			lockRelease.Activate();
		}
		else if (enemy != null)
		{
			enemy.Activate();
		}
		else if (obstacle != null)
		{
			obstacle.Respawn();
		}
		else if (breaker != null)
		{
			breaker.Reset();
		}
		else if (go.GetComponent<Collectable>() != null)
		{
			go.GetComponent<Collectable>().Reuse();
		}
		else if (go.GetComponent<EnemyBullet>() != null)
		{
			go.GetComponent<EnemyBullet>().Respawn();
			// Bullets fly along their own negative x axis, so the spawner's rotation aims them; at
			// rotation 0 they fly left.
			go.GetComponent<EnemyBullet>().Fire(-go.transform.right);
		}
		print("Spawned " + spawner.m_Object + " at " + spawner.m_Position.x);
	}

	public void YesSpawn()
	{
		m_Spawn = true;
	}

	public void NoSpawn()
	{
		m_Spawn = false;
	}

	// A fresh run of the level: every spawner armed again, every object back in the pool.
	public void Reset()
	{
		// Spawners stay in place; clearing m_Activated lets each one trigger again.
		foreach (ObjectSpawner spawner in m_Spawners)
		{
			if (spawner != null) spawner.m_Activated = false;
		}

		foreach (ObjectIDCard card in m_Pool)
		{
			// Inactive instances are already back in the pool. Active lock-release objects are
			// reset and active enemies are ended through Die, not Death, so no kill streak is
			// credited. All of them are then hidden.
			if (card == null || !card.gameObject.activeSelf) continue;
			LockReleaseObject lockRelease = card.GetComponent<LockReleaseObject>();
			Enemy enemy = card.GetComponent<Enemy>();
			if (lockRelease != null) lockRelease.Reset();
			else if (enemy != null) enemy.Die();
			card.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys every child, which covers spawners and pooled instances since both are parented
	/// here, then forgets both lists; Unity carries out Destroy at the end of the frame.
	/// </summary>
	public void DestroyAll()
	{
		foreach (Transform child in transform)
		{
			Destroy(child.gameObject);
		}
		m_Spawners.Clear();
		m_Pool.Clear();
	}

	public Sprite GetPreviewImage(eObjectName objectName)
	{
		ObjectDefine define = GetDefine(objectName);
		return define == null ? null : define.m_PreviewImage;
	}

	ObjectDefine GetDefine(eObjectName kind)
	{
		foreach (ObjectDefine define in m_Objects)
		{
			if (define.m_Name == kind && define.m_Prefab != null) return define;
		}
		return null;
	}
}
