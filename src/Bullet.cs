/*
 * Runs a pooled projectile through its life. InitBullet parks it hidden and marked done. Respawn
 * brings it back and schedules Reset after m_ResetTime. Zoom then launches it with an impulse and
 * schedules Die after 3 seconds. Trigger contacts go through DoCollision, which damages or breaks
 * what was hit, spawns at most one layer-specific explosion and calls Die. Die then returns the
 * bullet to the hidden state through Reset.
 */
using System;
using DG.Tweening;
using UnityEngine;


public class Bullet : MonoBehaviour
{
	/// <summary>
	/// Fetched in InitBullet and re-armed through its Awake on every Zoom; stays null if the
	/// component is absent.
	/// </summary>
	private DontGoThroughThings m_DontGoThroughThings;

	/// <summary>
	/// True while the bullet is parked or has already hit something; DoCollision ignores every
	/// contact while it is set, so each launch applies its effect once.
	/// </summary>
	public bool m_Done;

	/// <summary>
	/// When set, Die also destroys the GameObject instead of only returning it to the pool.
	/// </summary>
	public bool m_Destroy;

	public int m_Damage = 140;

	public float m_ImpulseForce = 10f;

	public float m_ResetTime = 2f;

	protected Rigidbody2D m_RigidBody;

	/// <summary>
	/// Per-layer explosion settings; the first entry whose mask contains the hit layer wins.
	/// </summary>
	public Bullet.ExplosionEffectsExtended[] m_ExplosionEffectsInfo;

	public GameObject m_BulletShowObject;

	/// <summary>
	/// Limits each life to one explosion; cleared in Respawn.
	/// </summary>
	private bool m_SpawnedExplosion;

    [Serializable]
    public class ExplosionEffectsExtended
    {
        public LayerMask m_Layer;

        public Vector3 m_Rotation;

        public ExplosionEffect.eExplosionEffect m_ExplosionEffectType;
    }

    /// <summary>
    /// Tests the layer's bit in each mask in order: for layer 8 the bit is 1 &lt;&lt; 8 = 256, so a
    /// mask of 256 or 768 matches. With no match or an empty array the vulcan burst is used.
    /// </summary>
    public ExplosionEffect.eExplosionEffect GetEffectType(int layer)
	{
		for (int i = 0; i < this.m_ExplosionEffectsInfo.Length; i++)
		{
			if ((this.m_ExplosionEffectsInfo[i].m_Layer.value & 1 << layer) > 0)
			{
				return this.m_ExplosionEffectsInfo[i].m_ExplosionEffectType;
			}
		}
		return ExplosionEffect.eExplosionEffect.EFFECT_VULCAN_BULLET_BURST;
	}

	/// <summary>
	/// Same first-match scan as GetEffectType, so rotation and effect come from the same entry;
	/// zero rotation when nothing matches.
	/// </summary>
	public Vector3 GetRotation(int layer)
	{
		for (int i = 0; i < this.m_ExplosionEffectsInfo.Length; i++)
		{
			if ((this.m_ExplosionEffectsInfo[i].m_Layer.value & 1 << layer) > 0)
			{
				return this.m_ExplosionEffectsInfo[i].m_Rotation;
			}
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Kills DOTween tweens targeting the rigidbody so none keep running on a destroyed object.
	/// </summary>
	public void OnDestroy()
	{
		if (this.m_RigidBody != null)
		{
			this.m_RigidBody.DOKill(false);
		}
	}

	/// <summary>
	/// Reached from Respawn's timer by name and from Die; a kinematic body receives no forces while
	/// parked.
	/// </summary>
	public virtual void Reset()
	{
		if (this.m_RigidBody != null)
		{
			this.m_RigidBody.isKinematic = true;
		}
		gameObject.SetActive(false);
	}

	/// <summary>
	/// m_RigidBody is null until Start runs, which is why Zoom fetches it again.
	/// </summary>
	public virtual void Start()
	{
		this.m_RigidBody = GetComponent<Rigidbody2D>();
	}

	public virtual void InitBullet()
	{
		this.m_DontGoThroughThings = GetComponent<DontGoThroughThings>();
		gameObject.SetActive(false);
		this.m_Done = true;
	}

	/// <summary>
	/// Cancelling first stops a Reset pending from the previous life from hiding this one early.
	/// </summary>
	public virtual void Respawn()
	{
		if (this.m_RigidBody != null)
		{
			this.m_RigidBody.isKinematic = true;
		}
		this.m_SpawnedExplosion = false;
		this.m_Done = false;
		if (this.m_BulletShowObject != null)
		{
			this.m_BulletShowObject.gameObject.SetActive(false);
		}
		GetComponent<Collider2D>().enabled = true;
		gameObject.SetActive(true);
		CancelInvoke("Reset");
		Invoke("Reset", this.m_ResetTime);
	}

	/// <summary>
	/// Disabling the collider stops further trigger callbacks; the pending EnableParticleEffect is
	/// cancelled before Reset hides the bullet.
	/// </summary>
	public virtual void Die()
	{
		if (this.m_BulletShowObject != null)
		{
			this.m_BulletShowObject.gameObject.SetActive(true);
		}
		this.m_Done = true;
		GetComponent<Collider2D>().enabled = false;
		if (this.m_Destroy)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		CancelInvoke("EnableParticleEffect");
		this.Reset();
	}

	public void EnableParticleEffect()
	{
		if (this.m_BulletShowObject != null)
		{
			this.m_BulletShowObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clearing velocity and spin lets the impulse alone set speed: a unit dir with the default
	/// force of 10 gives an impulse of 10. The show object is hidden, then shown again after 0.01
	/// seconds. Die is scheduled only when a rigidbody exists.
	/// </summary>
	public virtual void Zoom(Vector3 dir)
	{
		if (this.m_BulletShowObject != null)
		{
			this.m_BulletShowObject.SetActive(false);
		}
		CancelInvoke("EnableParticleEffect");
		Invoke("EnableParticleEffect", 0.01f);
		if (this.m_DontGoThroughThings != null)
		{
			this.m_DontGoThroughThings.Awake();
		}
		if (GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().Play();
		}
		this.m_RigidBody = GetComponent<Rigidbody2D>();
		if (this.m_RigidBody != null)
		{
			this.m_RigidBody.isKinematic = false;
			this.m_RigidBody.angularVelocity = 0f;
			this.m_RigidBody.velocity = Vector2.zero;
			this.m_RigidBody.AddForce(dir * this.m_ImpulseForce, ForceMode2D.Impulse);
			CancelInvoke("Die");
			Invoke("Die", 3f);
		}
	}

	/// <summary>
	/// Checks Enemy, Ground, Obstacles, Breaker, the EnemyBullet layer, Boss and Bounds in that
	/// order. Branches call SpawnExplosion before Die, since Die sets m_Done. An Enemy tag without
	/// an Enemy component, or a Breaker tag without a Breaker, leaves the bullet alive.
	/// </summary>
	public virtual void DoCollision(Collider2D other)
	{
		if (!this.m_Done)
		{
			if (other.CompareTag("Enemy"))
			{
				Enemy enemy = other.GetComponent<Enemy>();
				if (enemy == null)
				{
					return;
				}
				enemy.TakeDamage(this.m_Damage);
				this.SpawnExplosion(other.gameObject.layer);
				this.Die();
			}
			else
			{
				if (other.CompareTag("Ground"))
				{
					this.SpawnExplosion(other.gameObject.layer);
					this.Die();
				}
				else
				{
					if (other.CompareTag("Obstacles"))
					{
						Obstacle obstacle = other.GetComponent<Obstacle>();
						if (obstacle != null)
						{
							print("obstacle hit " + obstacle.name + " " + obstacle.m_Destroyed);
							// A destroyed obstacle lets the bullet pass without exploding.
							if (obstacle.m_Destroyed)
							{
								return;
							}
							obstacle.Hit();
						}
						Breaker breaker = other.GetComponent<Breaker>();
						if (breaker != null)
						{
							breaker.Break();
						}
						HitBlastObject hitBlastObject = other.GetComponent<HitBlastObject>();
						if (hitBlastObject != null)
						{
							hitBlastObject.Hit();
						}
						DamageStateObject damageStateObject = other.GetComponent<DamageStateObject>();
						if (damageStateObject != null)
						{
							damageStateObject.Hit();
						}
						this.SpawnExplosion(other.gameObject.layer);
						this.Die();
					}
					else
					{
						if (other.CompareTag("Breaker"))
						{
							Breaker breaker = other.GetComponent<Breaker>();
							if (breaker != null)
							{
								breaker.Break();
								this.SpawnExplosion(other.gameObject.layer);
								this.Die();
							}
						}
						else
						{
							if (other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet"))
							{
								EnemyBullet enemyBullet = other.GetComponent<EnemyBullet>();
								enemyBullet.TakeDamage(100);
								this.SpawnExplosion(other.gameObject.layer);
								this.Die();
							}
							else
							{
								if (other.CompareTag("Boss"))
								{
									// Damage goes to the first Boss in the scene, not to a
									// component of the hit collider. With none found, the bullet
									// keeps flying, though glow spots still light.
									Boss boss = UnityEngine.Object.FindObjectOfType<Boss>();
									if (boss != null)
									{
										boss.TakeDamage(25);
										this.SpawnExplosion(other.gameObject.layer);
										this.Die();
									}
									GlowSpots glowSpots = other.GetComponentInChildren<GlowSpots>();
									if (glowSpots != null)
									{
										glowSpots.Glow();
									}
								}
								else
								{
									// Bounds end the bullet with no explosion.
									if (other.CompareTag("Bounds"))
									{
										this.Die();
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Contacts that persist across frames are handled too; m_Done makes repeat calls do nothing.
	/// </summary>
	public virtual void OnTriggerStay2D(Collider2D other)
	{
		this.DoCollision(other);
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		this.DoCollision(other);
	}

	/// <summary>
	/// The flag is set before the lookup, so a null effect from the pool still counts as spawned.
	/// </summary>
	public virtual void SpawnExplosion(int layer)
	{
		if (!this.m_SpawnedExplosion)
		{
			this.m_SpawnedExplosion = true;
			ExplosionEffect explosionEffect = BulletsCollector.Instance.GetExplosionEffect(this.GetEffectType(layer));
			if (explosionEffect != null)
			{
				explosionEffect.transform.position = transform.position;
				explosionEffect.transform.rotation = Quaternion.Euler(this.GetRotation(layer));
				explosionEffect.Emit(1);
			}
		}
	}

	public virtual void Update()
	{
	}
}
