using UnityEngine;
using DG.Tweening;

public class Vehicle : MonoBehaviour
{
	public enum AutoType
	{
		AUTO_LAND,
		AUTO_WATER,
		AUTO_SKY
	}

	public AutoType m_AutoType;

	public int m_Health = 100;
	public int m_MaxHealth = 100;

	public bool m_ShieldOn;
	public bool m_TakeDamage = true;

	public DynamicLoader.eObjectName m_LastDamager = DynamicLoader.eObjectName.O_TOTAL;

	public Tweener m_Tweener;

	public GameObject m_AutoTop;

	public void Respawn()
	{
		gameObject.SetActive(true);
		m_TakeDamage = true;
		ResetHealth();
	}

	public void InitAuto()
	{
	}

	public void ResetHealth()
	{
		m_Health = m_MaxHealth;
	}

	public void AddHealth(int health)
	{
		m_Health += health;
		if (m_Health > m_MaxHealth)
		{
			m_Health = m_MaxHealth;
		}
		FixHealthLevel();
	}

	public void FixHealthLevel()
	{
		if (GUIController.Instance != null)
		{
			GUIController.Instance.UpdateHealthBorder((float)m_Health / m_MaxHealth);
		}
	}

	public void TakeDamage(int damage, DynamicLoader.eObjectName damager)
	{
		if (!m_TakeDamage || m_ShieldOn || m_Health <= 0)
		{
			return;
		}

		if (!Game.Instance.TakingDamage || Game.Instance.m_GameOver)
		{
			return;
		}

		m_LastDamager = damager;
		m_Health -= damage;
		if (m_Health < 0)
		{
			m_Health = 0;
		}
		FixHealthLevel();

		if (m_Health == 0)
		{
			Game.Instance.Gameover(true);
		}
	}

	public void StartAutoMovement()
	{
	}

	public void StartMovement()
	{
		ResumeMovement();
	}

	public void ResumeMovement()
	{
		if (m_Tweener != null)
		{
			m_Tweener.Play();
		}
		else
		{
			StartAutoMovement();
		}
	}

	public void PauseMovement()
	{
		if (m_Tweener != null)
		{
			m_Tweener.Pause();
		}
	}

	public void StopMovement()
	{
		CancelInvoke("StartAutoMovement");
		if (m_Tweener != null)
		{
			m_Tweener.Kill();
			m_Tweener = null;
		}
	}

	public void BossMove()
	{
	}

	public void VehicleMidMove()
	{
	}

	public void HitGasPipe()
	{
	}

	public void AnimateAutoLoop()
	{
	}

	public void StopAnimate()
	{
	}
}
