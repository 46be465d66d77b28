// The workshop's spell row and slots (Main Menu and world scenes); in the world scenes the spells: each one's prefab with the
// parts its code looks up, the camera's spell effects, and the level's enemies on the layer that bombs and stun gas look for.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using eSpells = SpellManager.eSpells;

public static partial class Scenes
{
	// An item a spell (its icon, its lock) on a strip that wraps around; three slots, each with the button that empties it.
	static void Workshop(CraftingLab lab)
	{
		// One strip item is made per spell value, so m_Items[i] holds the spell (eSpells)i.
		int n = (int)eSpells.SPELL_TOTAL;
		lab.m_Items = new StoreItem[n];
		for (int i = 0; i < n; i++)
		{
			StoreItem item = lab.m_Items[i] = Clickable<StoreItem>(Title((eSpells)i), lab.m_ItemsStrip, "Clicked");
			item.gameObject.AddComponent<RectTransform>();
			item.m_SpellType = (eSpells)i;
			item.m_Button = item.GetComponent<UnityEngine.UI.Button>();
			item.m_SpellIconImage = Build.Add<Image>("Icon", item.transform);
			// The icon sprite is loaded by the item's object name.
			item.m_SpellIconImage.sprite = Resources.Load<Sprite>(item.name);
			item.m_SpellIcon = item.m_SpellIconImage.transform;
			item.m_LockIcon = Build.Add<Image>("Lock", item.transform);
			item.m_LockIcon.sprite = Resources.Load<Sprite>("Lock");
			item.m_UnlockSprite = Resources.Load<Sprite>("Unlock");
		}
		for (int i = 0; i < n; i++)
		{
			// The links wrap around: with n items, item 0's next is item n-1 and item n-1's prev
			// is item 0. Adding n-1 keeps the index non-negative before the modulo.
			lab.m_Items[i].m_NextItem = lab.m_Items[(i + n - 1) % n];
			lab.m_Items[i].m_PrevItem = lab.m_Items[(i + 1) % n];
		}
		lab.m_Slots = new WorkshopSpellSlot[3];
		for (int i = 0; i < 3; i++)
		{
			WorkshopSpellSlot slot = lab.m_Slots[i] = Clickable<WorkshopSpellSlot>("Slot " + (i + 1), lab.transform, "OnPointerEnter");
			// CraftingLab keys each slot's PlayerPrefs entry "SLOT_" + m_Slot on this index and
			// matches it against the selected slot.
			slot.m_Slot = i;
			slot.m_SpellIconParent = Build.Object("Spell", slot.transform).transform;
			slot.m_CloseButton = Build.Button("Close Slot " + (i + 1), slot.transform, slot, "OnCloseClicked");
			// The close button and red blink start hidden. CraftingLab.Clicked blinks every slot
			// when none is free.
			slot.m_CloseButton.gameObject.SetActive(false);
			slot.m_RedBlink = Build.Add<Image>("Blink", slot.transform);
			slot.m_RedBlink.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the workshop, gives the camera its slow-motion component and moves enemy prefabs onto
	/// the Enemy layer. It then builds the shared parts once and makes one prefab per spell from
	/// them.
	/// </summary>
	static void WorldSpells(SpellManager manager, CraftingLab lab, GameObject camera, Bullet bullet, DynamicLoader loader)
	{
		Workshop(lab);
		camera.AddComponent<CameraEffectsSpell>();
		foreach (DynamicLoader.ObjectDefine o in loader.m_Objects)
			if (o.m_Prefab != null && o.m_Prefab.GetComponent<Enemy>() != null) o.m_Prefab.layer = LayerMask.NameToLayer("Enemy");
		using (Engine.PrefabScope())
		{
			// The gas burst, blast wave and beam are each built once and shared: the burst by all
			// three gas clouds, the wave by the Bomber and the beam by the Radar.
			GameObject burst = Build.Add<ParticleSystem>("Gas Burst").gameObject;
			GameObject wave = Build.Object("Blast Wave");
			wave.AddComponent<Wave>();
			Box(wave, 1f, 5f, true);
			F3DBeam beam = Build.Add<F3DBeam>("Beam");
			manager.m_SpellPrefabs = new Spells[] {
				Spell<Chakra>(eSpells.SPELL_CHAKRA, s =>
				{
					GameObject disc = At("Chakkar", s.transform, 3f, 1f);
					disc.AddComponent<Chakkar>();
					Box(disc, 2f, 2f, true);
					Grow(s, disc);
				}),
				Spell<Bomber>(eSpells.SPELL_WAVE, s =>
				{
					s.m_WaveStartPosition = At("Wave Start", s.transform, 2f, 1f).transform;
					s.m_Baloon = At("Balloon", s.transform, 0f, 3f);
					s.m_WavePrefab = wave;
				}),
				Spell<ChainGun>(eSpells.SPELL_CHAIN_GUN, s =>
				{
					s.m_BulletSpawnPosition = At("Bullet Spawn", s.transform, 1f, 1.5f).transform;
					s.m_FullBullet = At("Full Bullet", s.transform, 1f, 1.5f);
					s.m_MainBulletSprite = Build.Add<SpriteRenderer>("Main Bullet", s.m_FullBullet.transform);
					for (int i = 0; i < 16; i++) Shell(Build.Add<Bullet>("Bullet", s.m_FullBullet.transform));
				}),
				Spell<Companion>(eSpells.SPELL_COMPANION, s =>
				{
					s.m_FallBody = At("Fall Body", s.transform, 0f, 0f);
					s.m_Body = At("Body", s.transform, 0f, 0f);
					s.m_Seat = At("Seat", s.transform, 0f, 0f);
					s.m_Gun = At("Gun", s.transform, -0.5f, 2f);
					s.m_GunFirePosition = At("Muzzle", s.m_Gun.transform, 0.8f, 0f).transform;
					s.m_GunFireMuzzle = s.m_GunFirePosition.gameObject.AddComponent<SpriteRenderer>();
					s.m_GunFireBulletPrefab = bullet;
				}),
				Spell<DiamondGun>(eSpells.SPELL_DIAMOND_GUN, s =>
				{
					// The diamonds step back and up: i = 0, 1, 2 give (1, 0.5), (-2, 1), (-5,
					// 1.5).
					for (int i = 0; i < 3; i++) Box(At("Diamond", s.transform, 1f - 3f * i, 0.5f + 0.5f * i), 0.5f, 0.5f, true).gameObject.AddComponent<FreezeGunBullet>();
				}),
				Spell<Fixit>(eSpells.SPELL_FIXIT, null),
				Spell<GasPipe>(eSpells.SPELL_GAS_PIPE, s =>
				{
					for (int i = 0; i < 3; i++)
					{
						GameObject gas = At("Gas", s.transform, 1.5f, 1f);
						// The three clouds fan out at -90, -75 and -60 degrees.
						gas.transform.localRotation = Quaternion.Euler(0f, 0f, -90f + 15f * i);
						Box(gas, 1f, 1f, true);
						// Zero gravity keeps the gas from falling.
						gas.AddComponent<Rigidbody2D>().gravityScale = 0f;
						gas.AddComponent<Stun>().m_ExplosionEffect = burst;
					}
				}),
				Spell<HealthMachine>(eSpells.SPELL_HEALTH_MACHINE, null),
				Spell<Jetpack>(eSpells.SPELL_JETPACK, s =>
				{
					for (int i = 0; i < 3; i++)
					{
						// The bombs sit at x = 3, 5 and 7, height 5. Their rigidbodies keep
						// default gravity, so they drop.
						GameObject bomb = At("Bomb", s.transform, 3f + 2f * i, 5f);
						Box(bomb, 0.5f, 0.5f, true);
						bomb.AddComponent<Rigidbody2D>();
						bomb.AddComponent<Bomb>().m_BlastTime = 0.5f;
					}
				}),
				Spell<Magneto>(eSpells.SPELL_MAGNETO, s =>
				{
					s.m_MiddlePosition = At("Middle", s.transform, 3f, 3f).transform;
					s.m_Magnet = At("Magnet", s.transform, 3f, 3f).AddComponent<SpriteRenderer>();
					s.m_Magnet.gameObject.AddComponent<Magnet>();
					Box(s.m_Magnet.gameObject, 1f, 1f, true);
					s.m_MapWaves = new[] { Build.Add<SpriteRenderer>("Map Wave", s.transform) };
					s.m_MapGlows = new[] { Build.Add<SpriteRenderer>("Map Glow", s.transform) };
					// The pull range is a 12 by 8 box.
					s.m_EnemyDetector = Box(At("Pull Range", s.transform, 8f, 2f), 12f, 8f, true).gameObject.AddComponent<EnemyDetector>();
					// The bullet detector shares the enemy detector's object and box.
					s.m_EnemyBulletsDetector = s.m_EnemyDetector.gameObject.AddComponent<EnemyBulletsDetector>();
					s.m_StartDelay = 0.5f;
				}),
				Spell<Radar>(eSpells.SPELL_RADAR, s =>
				{
					s.m_OutGoingBeam = At("Outgoing Beam", s.transform, 0f, 3f);
					s.m_IncomingBeamPrefab = beam;
					// The radar's range box, 30 by 12, is much wider than the magnet's.
					s.m_EnemyDetector = Box(At("Radar Range", s.transform, 10f, 3f), 30f, 12f, true).gameObject.AddComponent<EnemyDetector>();
				}),
				Spell<Shield>(eSpells.SPELL_SHIELD, s =>
				{
					// The shield's own box, 5 by 4, is lifted 1 unit by its offset.
					Box(s.gameObject, 5f, 4f, true).offset = new Vector2(0f, 1f);
					s.m_KnifeHolderLand = At("Knives", s.transform, 0f, 0f);
					s.m_KnifeHolderUW = At("Knives Under Water", s.transform, 0f, 0f);
					// Both knife holders start inactive.
					s.m_KnifeHolderLand.SetActive(false);
					s.m_KnifeHolderUW.SetActive(false);
					Grow(s, At("Bubble", s.transform, 0f, 1f));
				}),
				Spell<SlowMotion>(eSpells.SPELL_SLOW_MOTION, s =>
				{
					SpellEffect effect = Build.Add<SpellEffect>("Slow Motion Effect", s.transform);
					effect.m_CameraEffect = Build.Add<SpriteRenderer>("Slow Motion Tint", effect.transform).gameObject;
				}),
				Spell<Techies>(eSpells.SPELL_TECHIES, s =>
				{
					s.m_Vehicle = At("Cart", s.transform, -2f, 0f);
					s.m_Body = At("Body", s.transform, -2f, 1f);
					s.m_Gun = At("Gun", s.transform, -2f, 2f);
					s.m_GunFirePosition = At("Muzzle", s.m_Gun.transform, 1f, 0f).transform;
					s.m_GunMuzzle = Build.Add<MuzzleFire>("Flash", s.m_GunFirePosition);
					s.m_GunFireBulletPrefab = bullet;
				}),
				Spell<TripleFire>(eSpells.SPELL_TRIPLE_FIRE, s =>
				{
					// Both guns sit at x 0.5, one above the other at heights 2.2 and 0.8, and
					// share one bullet prefab.
					s.m_Gun1 = SpellGun(s.transform, bullet, 2.2f);
					s.m_Gun2 = SpellGun(s.transform, bullet, 0.8f);
					s.m_OneBulletTime = 0.2f;
				}),
			};
		}
	}

	// A spell's prefab: a body of its own (its parts touch what the auto meets without being the auto), its type, its parts.
	static Spells Spell<T>(eSpells type, Action<T> parts) where T : Spells
	{
		T spell = Build.Add<T>(Title(type));
		spell.m_SpellType = type;
		// A kinematic body isn't moved by forces or gravity.
		spell.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		// Fixit and HealthMachine pass null and get no parts.
		if (parts != null) parts(spell);
		return Build.Fill(spell);
	}

	// A part that the spell's assembly scales up from nothing.
	static void Grow(Spells spell, GameObject item)
	{
		item.AddComponent<SpriteRenderer>();
		SpriteScaler scaler = item.AddComponent<SpriteScaler>();
		scaler.m_EndScale = Vector3.one;
		scaler.m_LoopType = LoopType.Incremental;
		// m_Order is replaced by a one-entry array, so a second Grow on the same spell would leave
		// only the last part. Chakra and Shield each call Grow once.
		spell.m_Order = new[] { new Spells.SpellsDefine { m_Item = item } };
	}

	// A player bullet, as the auto's gun fires them.
	static Bullet Shell(Bullet shell)
	{
		// Every magazine bullet goes on the PlayerBullet layer with zero gravity and an impulse
		// force of 50.
		shell.gameObject.layer = LayerMask.NameToLayer("PlayerBullet");
		shell.m_ImpulseForce = 50f;
		Box(shell.gameObject, 0.3f, 0.3f, true);
		shell.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0f;
		return Build.Fill(shell);
	}

	/// <summary>
	/// Places a Gun at (0.5, y) with its muzzle 1 unit ahead, firing the given bullet prefab.
	/// </summary>
	static Gun SpellGun(Transform parent, Bullet bullet, float y)
	{
		Gun gun = At("Gun", parent, 0.5f, y).AddComponent<Gun>();
		gun.m_BulletPrefab = bullet;
		gun.m_RunFireSpawnPosition = At("Muzzle", gun.transform, 1f, 0f).transform;
		return Build.Fill(gun);
	}
}
