/*
 * Pools enemy bullets and explosion effects. Awake makes m_PoolCount instances of each prefab; for
 * example, 2 bullet prefabs with the default 5 give 10 parked bullets. GetBullet reuses a
 * destroyed bullet of the requested type or adds one from the first matching prefab, then respawns
 * it. GetExplosionEffect returns an inactive effect of the type, or a new one that is also
 * inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletsCollector : MonoBehaviour
{
	public static BulletsCollector Instance = null;

	public EnemyBullet[] m_BulletPrefabs = new EnemyBullet[0];
	public ExplosionEffect[] m_ExplosionEffectPrefabs = new ExplosionEffect[0];
	public int m_PoolCount = 5;

	private List<EnemyBullet> m_Bullets = new List<EnemyBullet>();
	private List<ExplosionEffect> m_ExplosionEffects = new List<ExplosionEffect>();

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}

		for (int i = 0; i < m_BulletPrefabs.Length; i++)
		{
			for (int j = 0; j < m_PoolCount; j++)
			{
				AddBullet(m_BulletPrefabs[i]);
			}
		}

		for (int i = 0; i < m_ExplosionEffectPrefabs.Length; i++)
		{
			for (int j = 0; j < m_PoolCount; j++)
			{
				AddExplosionEffect(m_ExplosionEffectPrefabs[i]);
			}
		}
	}

	private EnemyBullet AddBullet(EnemyBullet prefab)
	{
		EnemyBullet bullet = Instantiate(prefab);
		bullet.InitBullet();
		// The bullet is parked at once. GetBullet treats only bullets with m_Destroyed set as
		// free.
		bullet.Destroy();
		m_Bullets.Add(bullet);
		return bullet;
	}

	private ExplosionEffect AddExplosionEffect(ExplosionEffect prefab)
	{
		ExplosionEffect effect = Instantiate(prefab);
		effect.gameObject.SetActive(false);
		m_ExplosionEffects.Add(effect);
		return effect;
	}

	public EnemyBullet GetBullet(EnemyBullet.eBulletType type)
	{
		// Pooled objects that Unity has destroyed compare equal to null, so they are dropped
		// before the search.
		m_Bullets.RemoveAll(b => b == null);

		EnemyBullet bullet = null;
		for (int i = 0; i < m_Bullets.Count && bullet == null; i++)
		{
			if (m_Bullets[i].m_BulletType == type && m_Bullets[i].m_Destroyed)
			{
				bullet = m_Bullets[i];
			}
		}

		for (int i = 0; i < m_BulletPrefabs.Length && bullet == null; i++)
		{
			if (m_BulletPrefabs[i].m_BulletType == type)
			{
				bullet = AddBullet(m_BulletPrefabs[i]);
			}
		}

		if (bullet != null)
		{
			bullet.Respawn();
		}
		// Returns null when no prefab has the requested type.
		return bullet;
	}

	public ExplosionEffect GetExplosionEffect(ExplosionEffect.eExplosionEffect type)
	{
		m_ExplosionEffects.RemoveAll(e => e == null);

		for (int i = 0; i < m_ExplosionEffects.Count; i++)
		{
			if (m_ExplosionEffects[i].m_EffectType == type && !m_ExplosionEffects[i].gameObject.activeSelf)
			{
				return m_ExplosionEffects[i];
			}
		}

		for (int i = 0; i < m_ExplosionEffectPrefabs.Length; i++)
		{
			if (m_ExplosionEffectPrefabs[i].m_EffectType == type)
			{
				return AddExplosionEffect(m_ExplosionEffectPrefabs[i]);
			}
		}
		return null;
	}
}
