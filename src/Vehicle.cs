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

	public float m_Speed = 10f;
	public float m_StartDelay = 3f;
	public float m_BossMoveBy = 10f;

	public bool m_ShieldOn;
	public bool m_TakeDamage = true;

	public DynamicLoader.eObjectName m_LastDamager = DynamicLoader.eObjectName.O_TOTAL;

	public Tweener m_Tweener;

	public GameObject m_AutoTop;

	private Vector3 m_AutoTopPosition;

	void Awake()
	{
		if (m_AutoTop != null)
		{
			m_AutoTopPosition = m_AutoTop.transform.localPosition;
		}
	}

	public void Respawn()
	{
		gameObject.SetActive(true);
		m_TakeDamage = true;
		m_LastDamager = DynamicLoader.eObjectName.O_TOTAL;
		ResetHealth();
	}

	// Ready for a run: the countdown plays first, then the auto drives off on its own.
	public void InitAuto()
	{
		StopMovement();
		if (m_AutoType == AutoType.AUTO_LAND)
		{
			StopAnimate();
		}
		else
		{
			AnimateAutoLoop();
		}
		Invoke("StartAutoMovement", m_StartDelay);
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
			StopMovement();
			Game.Instance.Gameover(true);
		}
	}

	// Drives from where the auto stands to the level's end, as far as Game measures the level's progress; an endless run has no end.
	public void StartAutoMovement()
	{
		CancelInvoke("StartAutoMovement");
		if (m_Tweener != null)
		{
			m_Tweener.Play();
			return;
		}

		PartInfo.InfoDefine info = PartInfo.Instance.m_InfoDefines[Game.Instance.m_CurrentLevelIndex];
		float end = Game.Instance.m_Endless ? transform.position.x + m_Speed * 3600f : info.m_EndPosition - info.m_StartPosition + 100f;
		float distance = Mathf.Max(0f, end - transform.position.x);
		m_Tweener = transform.DOMoveX(end, distance / m_Speed).SetEase(Ease.Linear).OnComplete(MoveComplete);
	}

	void MoveComplete()
	{
		m_Tweener = null;
		if (!Game.Instance.m_BossActivated && !Game.Instance.m_GameOver)
		{
			Game.Instance.MoveComplete();
		}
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
		else if (!IsInvoking("StartAutoMovement"))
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

	// The boss fight: the auto rolls a little further in and holds its ground.
	public void BossMove()
	{
		StopMovement();
		m_Tweener = transform.DOMoveX(transform.position.x + m_BossMoveBy, 2f).SetEase(Ease.OutQuad);
		m_Tweener.OnComplete(() => m_Tweener = null);
	}

	// The boss is down: the auto rolls to the middle of the view.
	public void VehicleMidMove()
	{
		StopMovement();
		m_Tweener = transform.DOMoveX(Camera.main.transform.position.x, 2f).SetEase(Ease.InOutQuad);
		m_Tweener.OnComplete(() => m_Tweener = null);
	}

	public void HitGasPipe()
	{
		if (m_AutoTop != null)
		{
			m_AutoTop.transform.DOKill();
			m_AutoTop.transform.DOShakeRotation(0.5f, new Vector3(0f, 0f, 10f));
		}
	}

	// Floats the auto's top up and down, as an auto in water or air and the preview auto do.
	public void AnimateAutoLoop()
	{
		StopAnimate();
		m_AutoTop.transform.DOLocalMoveY(m_AutoTopPosition.y + 0.2f, 0.5f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
	}

	public void StopAnimate()
	{
		m_AutoTop.transform.DOKill();
		m_AutoTop.transform.localPosition = m_AutoTopPosition;
		m_AutoTop.transform.localRotation = Quaternion.identity;
	}
}
