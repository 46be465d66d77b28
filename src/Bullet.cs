using System;
using DG.Tweening;
using UnityEngine;


public class Bullet : MonoBehaviour
{
	private DontGoThroughThings m_DontGoThroughThings;

	public bool m_Done;

	public bool m_Destroy;

	public int m_Damage = 140;

	public float m_ImpulseForce = 10f;

	public float m_ResetTime = 2f;

	protected Rigidbody2D m_RigidBody;

	public Bullet.ExplosionEffectsExtended[] m_ExplosionEffectsInfo;

	public GameObject m_BulletShowObject;

	private bool m_SpawnedExplosion;

    [Serializable]
    public class ExplosionEffectsExtended
    {
        public LayerMask m_Layer;

        public Vector3 m_Rotation;

        public ExplosionEffect.eExplosionEffect m_ExplosionEffectType;
    }

    public ExplosionEffect.eExplosionEffect GetEffectType(int layer)
	{
		int num = this.m_ExplosionEffectsInfo.Length;
		for (int i = 0; i < num; i++)
		{
			bool flag = (this.m_ExplosionEffectsInfo[i].m_Layer.value & 1 << layer) > 0;
			if (flag)
			{
				return this.m_ExplosionEffectsInfo[i].m_ExplosionEffectType;
			}
		}
		return ExplosionEffect.eExplosionEffect.EFFECT_VULCAN_BULLET_BURST;
	}

	public Vector3 GetRotation(int layer)
	{
		int num = this.m_ExplosionEffectsInfo.Length;
		for (int i = 0; i < num; i++)
		{
			bool flag = (this.m_ExplosionEffectsInfo[i].m_Layer.value & 1 << layer) > 0;
			if (flag)
			{
				return this.m_ExplosionEffectsInfo[i].m_Rotation;
			}
		}
		return Vector3.zero;
	}

	public void OnDestroy()
	{
		bool flag = this.m_RigidBody != null;
		if (flag)
		{
			this.m_RigidBody.DOKill(false);
		}
	}

	public virtual void Reset()
	{
		bool flag = this.m_RigidBody != null;
		if (flag)
		{
			this.m_RigidBody.isKinematic = true;
		}
		base.gameObject.SetActive(false);
	}

	public virtual void Start()
	{
		this.m_RigidBody = base.GetComponent<Rigidbody2D>();
	}

	public virtual void InitBullet()
	{
		this.m_DontGoThroughThings = base.GetComponent<DontGoThroughThings>();
		base.gameObject.SetActive(false);
		this.m_Done = true;
	}

	public virtual void Respawn()
	{
		bool flag = this.m_RigidBody != null;
		if (flag)
		{
			this.m_RigidBody.isKinematic = true;
		}
		this.m_SpawnedExplosion = false;
		this.m_Done = false;
		bool flag2 = this.m_BulletShowObject != null;
		if (flag2)
		{
			this.m_BulletShowObject.gameObject.SetActive(false);
		}
		base.GetComponent<Collider2D>().enabled = true;
		base.gameObject.SetActive(true);
		base.CancelInvoke("Reset");
		base.Invoke("Reset", this.m_ResetTime);
	}

	public virtual void Die()
	{
		bool flag = this.m_BulletShowObject != null;
		if (flag)
		{
			this.m_BulletShowObject.gameObject.SetActive(true);
		}
		this.m_Done = true;
		base.GetComponent<Collider2D>().enabled = false;
		bool destroy = this.m_Destroy;
		if (destroy)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		base.CancelInvoke("EnableParticleEffect");
		this.Reset();
	}

	public void EnableParticleEffect()
	{
		bool flag = this.m_BulletShowObject != null;
		if (flag)
		{
			this.m_BulletShowObject.SetActive(true);
		}
	}

	public virtual void Zoom(Vector3 dir)
	{
		bool flag = this.m_BulletShowObject != null;
		if (flag)
		{
			this.m_BulletShowObject.SetActive(false);
		}
		base.CancelInvoke("EnableParticleEffect");
		base.Invoke("EnableParticleEffect", 0.01f);
		bool flag2 = this.m_DontGoThroughThings != null;
		if (flag2)
		{
			this.m_DontGoThroughThings.Awake();
		}
		bool flag3 = base.GetComponent<AudioSource>() != null;
		if (flag3)
		{
			base.GetComponent<AudioSource>().Play();
		}
		this.m_RigidBody = base.GetComponent<Rigidbody2D>();
		bool flag4 = this.m_RigidBody != null;
		if (flag4)
		{
			this.m_RigidBody.isKinematic = false;
			this.m_RigidBody.angularVelocity = 0f;
			this.m_RigidBody.velocity = Vector2.zero;
			this.m_RigidBody.AddForce(dir * this.m_ImpulseForce, ForceMode2D.Impulse);
			base.CancelInvoke("Die");
			base.Invoke("Die", 3f);
		}
	}

	public virtual void DoCollision(Collider2D other)
	{
		bool done = this.m_Done;
		if (!done)
		{
			bool flag = other.CompareTag("Enemy");
			if (flag)
			{
				Enemy component = other.GetComponent<Enemy>();
				bool flag2 = component == null;
				if (flag2)
				{
					return;
				}
				component.TakeDamage(this.m_Damage);
				this.SpawnExplosion(other.gameObject.layer);
				this.Die();
			}
			else
			{
				bool flag3 = other.CompareTag("Ground");
				if (flag3)
				{
					this.SpawnExplosion(other.gameObject.layer);
					this.Die();
				}
				else
				{
					bool flag4 = other.CompareTag("Obstacles");
					if (flag4)
					{
						Obstacle component2 = other.GetComponent<Obstacle>();
						bool flag5 = component2 != null;
						if (flag5)
						{
							print("obstacle hit " + component2.name + " " + component2.m_Destroyed);
							bool destroyed = component2.m_Destroyed;
							if (destroyed)
							{
								return;
							}
							component2.Hit();
						}
						Breaker component3 = other.GetComponent<Breaker>();
						bool flag6 = component3 != null;
						if (flag6)
						{
							component3.Break();
						}
						HitBlastObject component4 = other.GetComponent<HitBlastObject>();
						bool flag7 = component4 != null;
						if (flag7)
						{
							component4.Hit();
						}
						DamageStateObject component5 = other.GetComponent<DamageStateObject>();
						bool flag8 = component5 != null;
						if (flag8)
						{
							component5.Hit();
						}
						this.SpawnExplosion(other.gameObject.layer);
						this.Die();
					}
					else
					{
						bool flag9 = other.CompareTag("Breaker");
						if (flag9)
						{
							Breaker component6 = other.GetComponent<Breaker>();
							bool flag10 = component6 != null;
							if (flag10)
							{
								component6.Break();
								this.SpawnExplosion(other.gameObject.layer);
								this.Die();
							}
						}
						else
						{
							bool flag11 = other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet");
							if (flag11)
							{
								EnemyBullet component7 = other.GetComponent<EnemyBullet>();
								component7.TakeDamage(100);
								this.SpawnExplosion(other.gameObject.layer);
								this.Die();
							}
							else
							{
								bool flag12 = other.CompareTag("Boss");
								if (flag12)
								{
									Boss boss = UnityEngine.Object.FindObjectOfType<Boss>();
									bool flag13 = boss != null;
									if (flag13)
									{
										boss.TakeDamage(25);
										this.SpawnExplosion(other.gameObject.layer);
										this.Die();
									}
									GlowSpots componentInChildren = other.GetComponentInChildren<GlowSpots>();
									bool flag14 = componentInChildren != null;
									if (flag14)
									{
										componentInChildren.Glow();
									}
								}
								else
								{
									bool flag15 = other.CompareTag("Bounds");
									if (flag15)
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

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		this.DoCollision(other);
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		this.DoCollision(other);
	}

	public virtual void SpawnExplosion(int layer)
	{
		bool spawnedExplosion = this.m_SpawnedExplosion;
		if (!spawnedExplosion)
		{
			this.m_SpawnedExplosion = true;
			ExplosionEffect explosionEffect = BulletsCollector.Instance.GetExplosionEffect(this.GetEffectType(layer));
			bool flag = explosionEffect == null;
			if (!flag)
			{
				explosionEffect.transform.position = base.transform.position;
				explosionEffect.transform.rotation = Quaternion.Euler(this.GetRotation(layer));
				explosionEffect.Emit(1);
			}
		}
	}

	public virtual void Update()
	{
	}
}
