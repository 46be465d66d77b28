// The endless run ("Infinite"): two stretches of road that leapfrog ahead of the auto, a ring of spawners that keeps laying
// objects ahead, the power-ups the endless manager drops, and the failed screen's endless title.
using System;
using UnityEngine;
using Kind = DynamicLoader.eObjectName;

public static partial class Scenes
{
	/// <summary>
	/// Each stretch of road is 100 units long; positions, collider offsets and the positioners'
	/// steps all derive from it.
	/// </summary>
	const float k_RoadLength = 100f;

	static void BuildEndless(string world, Game game, Ground ground, LevelFailedScreen failed)
	{
		// Only the endless world rebuilds its ground; every other world keeps it as it is.
		if (world != "Infinite") return;
		// DestroyImmediate removes the ground's own collider and first path at once, before the
		// two roads replace them.
		UnityEngine.Object.DestroyImmediate(ground.GetComponent<BoxCollider2D>());
		UnityEngine.Object.DestroyImmediate(ground.m_Paths[0]);
		ground.m_Paths = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject road = ground.m_Paths[i] = Build.Object("Road " + i, ground.transform);
			road.tag = "Ground";
			road.layer = LayerMask.NameToLayer("Ground");
			// The roads start at x 0 and 100, end to end.
			road.transform.localPosition = new Vector3(i * k_RoadLength, 0f, 0f);
			// Offset by half a length so the 100 by 1 box covers 0 to 100 along the road and -1.1
			// to -0.1 up.
			Box(road, k_RoadLength, 1f, false).offset = new Vector2(k_RoadLength / 2f, -0.6f);
		}
		for (int i = 0; i < 2; i++)
		{
			TriggerPositioner positioner = Build.Add<TriggerPositioner>("Road Positioner", ground.m_Paths[i].transform);
			// The positioner on road 0 targets road 1 and the one on road 1 targets road 0, each
			// one road length on.
			positioner.m_TargetObject = ground.m_Paths[1 - i];
			positioner.m_LocalPosition = new Vector3(k_RoadLength, 0f, 0f);
			Box(positioner.gameObject, 1f, 100f, true);
		}

		// Four kinds in a ring, with the cockroach twice.
		Kind[] ring = { Kind.O_COCKROACH, Kind.O_TOWN_WOOD_BLOCKADE, Kind.O_COCKROACH, Kind.O_TOWN_MOVING_BAR };
		EndlessGeneratorRecursive[] spawners = new EndlessGeneratorRecursive[ring.Length];
		for (int i = 0; i < ring.Length; i++)
		{
			ObjectSpawner spawner = Build.Add<ObjectSpawner>("Endless Spawner " + i, ground.transform);
			// The spawners stand at x 250, 290, 330 and 370, 40 apart.
			spawner.transform.localPosition = new Vector3(250f + 40f * i, 0f, 0f);
			spawner.m_Object = ring[i];
			// Cockroaches are placed 4 up; the road objects sit on the ground.
			spawner.m_Position = new Vector3(0f, ring[i] == Kind.O_COCKROACH ? 4f : 0f, 0f);
			spawner.m_LocalScale = Vector3.one;
			Box(spawner.gameObject, 1f, 100f, true);
			spawner.gameObject.AddComponent<Resetter>();
			spawners[i] = spawner.gameObject.AddComponent<EndlessGeneratorRecursive>();
			// Only the first spawner starts active.
			spawner.gameObject.SetActive(i == 0);
		}
		// Each spawner's next is the one after it, with the last wrapping round: 0 to 1, 1 to 2, 2
		// to 3, 3 to 0.
		for (int i = 0; i < ring.Length; i++) spawners[i].m_Next = spawners[(i + 1) % ring.Length].gameObject;

		EndlessManager endless = Build.Add<EndlessManager>("Endless Manager");
		endless.m_GameGO = game;
		endless.m_GamePlayObjects = Build.Object("Game Play Objects");
		using (Engine.PrefabScope())
		{
			endless.m_PowerRechargeGO = Drop("Power Recharge");
			endless.m_ShieldGO = Drop("Shield Drop");
			endless.m_HealthBoostGO = Drop("Health Boost");
		}

		// Grows the failed screen's level texts to six entries and puts the endless title,
		// "Endless" by Title, in the last.
		Array.Resize(ref failed.m_LevelText, 6);
		failed.m_LevelText[5] = Lang(Title(LevelSelect.eLevels.LEVEL_ENDLESS), failed.transform);
	}

	static GameObject Drop(string name)
	{
		Collectable drop = Build.Add<Collectable>(name);
		Box(drop.gameObject, 1f, 1f, true);
		drop.m_Icon = Build.Add<SpriteRenderer>("Icon", drop.transform);
		// The icon's sprite is loaded by the drop's name, such as "Shield Drop".
		drop.m_Icon.sprite = Resources.Load<Sprite>(name);
		drop.m_NormalParticleSystem = Build.Add<ParticleSystem>("Glow", drop.transform);
		return drop.gameObject;
	}
}
