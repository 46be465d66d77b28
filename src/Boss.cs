/*
 * Base boss behaviour that holds health, activation and damage feedback. Activate restores health
 * to the value captured in Start, marks the boss active after m_ActivateDelay seconds, and starts
 * a once-per-second loop that toggles damage smoke objects by remaining health. TakeDamage plays
 * effects and subtracts health. On the hit that first brings health to zero or below, it reports
 * the boss destroyed to Game and destroys the boss with an explosion.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class Boss : MonoBehaviour
{
	#region Fields

	protected bool m_Paused = false;

	public ParticleSystem m_DamageEffect;
	public int m_StartHealth;
	public int m_Health = 200;
	public bool m_AllowBossTakeDamage = true;
	public int m_BossTakeDamage = 40;

	private bool m_Activating;

	public bool m_Active;
	public string m_BossName = "Cat";
	public float m_ActivateDelay = 2;

	public ParticleSystem m_SmallExplosion;
	public ParticleSystem m_ExplosionEffect;

	public HealthGlow m_HealthGlow;

	public DamageSmokeStates[] m_DamageSmokeStates;

	private Vector3 m_ShakeDir = new Vector3(0, 0, 2);

	#endregion Fields

	#region Structs

	[System.Serializable]
	public class DamageSmokeStates
	{
		public GameObject m_EnableObject;
	}

	#endregion Structs

	#region Methods

	public virtual void Start()
	{
		m_StartHealth = m_Health;
		print(m_StartHealth);
	}

	public float GetHealthPercentage()
	{
		return (float)m_Health / m_StartHealth;
	}
    
    public virtual void HitBoss()
    {  
        TakeDamage(m_BossTakeDamage);
    }

	public virtual void Deactivate()
	{
		m_Active = false;
		m_Activating = false;
	}

	public virtual void Activate()
	{
		// Ignores repeat calls during the delay, until LateActivate finishes.
		if (m_Activating)
		{
			return;
		}

		m_Activating = true;

		// Zero means no starting health has been captured yet, so the current value is kept.
		if (m_StartHealth != 0)
		{
			m_Health = m_StartHealth;
		}

		StartCoroutine("LateActivate");
		StartCoroutine("DamageStateActivator");
	}

	private IEnumerator LateActivate()
	{
		yield return new WaitForSeconds(m_ActivateDelay);
		m_Active = true;
		m_Activating = false;
	}

	public void SpawnSmallExplosion()
	{
		ParticleSystem spawn = Instantiate(m_SmallExplosion);
		spawn.transform.position = this.transform.position;
	}

    public virtual void TakeDamage(int damage)
    {
		if (!m_AllowBossTakeDamage)
		{
			return;
		}

		m_DamageEffect.Play();

        transform.DOShakeRotation(0.2f, m_ShakeDir);

		m_Health -= damage;
        
		// The second check is true only on the hit that crosses zero, so later hits on a dead boss
		// don't report it again.
		if (m_Health <= 0 && m_Health + damage > 0)
		{
			Game.Instance.BossDestroyed(this.name);
			Dead();
		}
    }

    public void OnTriggerEnter2D(Collider2D other)
    {

    }

	private IEnumerator DamageStateActivator()
	{
		while (true)
		{
			FixDamageStates();
			yield return new WaitForSeconds(1);
		}
	}
	
    public virtual void Pause()
	{
		m_Paused = true;
    }

    public virtual void Unpause()
    {
		m_Paused = false;
	}

	public void FixDamageStates()
	{
		if (m_DamageSmokeStates.Length == 0)
		{
			return;
		}

		float health = GetHealthPercentage();

		// Splits health into Length+1 bands; with three states the thresholds are 0.75, 0.5 and
		// 0.25, and each object shows once health drops below its threshold.
		float div = 1.0f / (m_DamageSmokeStates.Length + 1);

		int mult = 1;

		for (int i = 0, iMax = m_DamageSmokeStates.Length; i < iMax; i++)
		{
			float threshold = 1.0f - div * mult;

			if (health < threshold)
			{
				m_DamageSmokeStates[i].m_EnableObject.SetActive(true);
			}
			else
			{
				m_DamageSmokeStates[i].m_EnableObject.SetActive(false);
			}

			mult++;
		}
	}

	void Dead()
	{
        ParticleSystem spawn = Instantiate(m_ExplosionEffect);
        spawn.transform.position = this.transform.position;

        transform.DOKill();
        DOTween.Kill(gameObject);

		Destroy(gameObject);
	}

	public virtual void FixedUpdate()
	{

	}

	#endregion Methods
}
