/*
 * A pooled enemy projectile that moves in a straight line each frame until it hits the auto, the
 * ground or the left bound, or is shot or sucked away. Call Respawn before Fire, because Respawn
 * zeroes the direction that Fire sets. Destroy only hides the bullet for reuse. ExplodeAndDead
 * first places an explosion from BulletsCollector at the bullet's position.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyBullet : MonoBehaviour
{
	public enum eBulletType
	{
		BULLET_BUG_EGG,
		BULLET_CITY_CREATURE_BULLET,
		BULLET_DRONE_BULLET
	}

	public eBulletType m_BulletType;
	/// <summary>
	/// The kind reported to the auto as the damage source; O_TOTAL unless set.
	/// </summary>
	public DynamicLoader.eObjectName m_Owner = DynamicLoader.eObjectName.O_TOTAL;
	public ExplosionEffect.eExplosionEffect m_ExplosionEffect;

	public int m_Damage = 10;
	public int m_Health = 100;
	public float m_Speed = 10f;

	public bool m_Destroyed;
	public bool m_Sucking;

	private int m_DamageTaken;
	private Vector3 m_Direction;

	public virtual void InitBullet()
	{
	}

	public virtual void Respawn()
	{
		m_Destroyed = false;
		m_Sucking = false;
		m_DamageTaken = 0;
		m_Direction = Vector3.zero;
		gameObject.SetActive(true);
	}

	public virtual void Destroy()
	{
		m_Destroyed = true;
		m_Sucking = false;
		transform.DOKill();
		gameObject.SetActive(false);
	}

	public virtual void Fire(Vector3 dir)
	{
		m_Direction = dir.normalized;
	}

	public virtual void Update()
	{
		if (!m_Destroyed && !m_Sucking)
		{
			// A zero direction, as left by Respawn before Fire, keeps the bullet still.
			transform.position += m_Direction * m_Speed * Time.deltaTime;
		}
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (m_Destroyed)
		{
			return;
		}

		if (other.CompareTag("Auto"))
		{
			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, m_Owner);
			ExplodeAndDead();
		}
		else if (other.CompareTag("Ground"))
		{
			ExplodeAndDead();
		}
		else if (other.CompareTag("Bounds") && other.name.Contains("Left"))
		{
			Destroy();
		}
	}

	public virtual void ExplodeAndDead()
	{
		if (m_Destroyed)
		{
			return;
		}

		// Without a collector or a matching effect, the bullet is still hidden, just with no
		// explosion.
		if (BulletsCollector.Instance != null)
		{
			ExplosionEffect effect = BulletsCollector.Instance.GetExplosionEffect(m_ExplosionEffect);
			if (effect != null)
			{
				effect.transform.position = transform.position;
				effect.transform.rotation = Quaternion.identity;
				effect.Emit(1);
			}
		}
		Destroy();
	}

	public void TakeDamage(int damage)
	{
		// ExplodeAndDead returns early for a bullet that is already destroyed, so extra damage has
		// no effect.
		m_DamageTaken += damage;
		if (m_DamageTaken >= m_Health)
		{
			ExplodeAndDead();
		}
	}

	public void Suck(Vector3 position, float time)
	{
		m_Sucking = true;
		transform.DOKill();
		transform.DOMoveX(position.x, time);
		transform.DOMoveY(position.y, time).OnComplete(ExplodeAndDead);
	}

	public void PlaySound(SoundManager.eSounds sound)
	{
		SoundManager.Instance.PlayClip(sound);
	}
}
