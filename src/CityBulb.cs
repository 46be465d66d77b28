/*
 * Bulb enemy that, while active, bobs vertically, drifts right at 3 units per second, and every
 * 0.5 s plays a short flicker that can hurt the player. Activate starts the bob and re-arms
 * damage. FixedUpdate drives the drift and restarts AttackAnimation. CheckDamage deals 50 damage
 * when the player is within 3 units horizontally and the bulb is not released.
 */
using UnityEngine;
using System.Collections;

public class CityBulb : LockReleaseObject
{
	public	GameObject	m_WhiteFilamentGlow;
	public	GameObject	m_RedFilamentGlow;

	public	ParticleSystem	m_AttackEffect;

	private	float		m_Timer;

	public	Transform	m_AttackPosition;
	/// <summary>
	/// Set after the first hit and cleared only in Activate, so each activation deals damage at
	/// most once.
	/// </summary>
	private bool		m_DoneDamage;

	public override void Activate()
	{
		base.Activate();
		m_RedFilamentGlow.SetActive(false);
		iTween.Stop(gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("y", -2f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc, "looptype", iTween.LoopType.pingPong));
		m_DoneDamage			=	false;
	}

	public override void Reset()
	{
		iTween.Stop(gameObject);
		base.Reset();
	}

	public override void Release()
	{
		base.Release();
		StopCoroutine("AttackAnimation");
		iTween.Stop(gameObject);
	}

	IEnumerator AttackAnimation()
	{
		m_WhiteFilamentGlow.SetActive(false);
		m_RedFilamentGlow.SetActive(true);
		// Damage is checked four times over about 0.15 s, so a player who enters range during the
		// flicker is still caught.
		CheckDamage();
		yield return new WaitForSeconds(0.05f);
		m_WhiteFilamentGlow.SetActive(true);
		m_RedFilamentGlow.SetActive(false);
		CheckDamage();
		yield return new WaitForSeconds(0.05f);
		m_WhiteFilamentGlow.SetActive(false);
		m_RedFilamentGlow.SetActive(true);
		m_AttackEffect.Play();
		CheckDamage();
		yield return new WaitForSeconds(0.05f);
		CheckDamage();
		m_WhiteFilamentGlow.SetActive(true);
		m_RedFilamentGlow.SetActive(false);
	}

	void CheckDamage()
	{
		if (m_DoneDamage)
		{
			return;
		}
		float	diff	=	m_AttackPosition.position.x - Game.Instance.m_PlayerVehicle.transform.position.x;
		// The absolute x distance lets the player be on either side. For example, an attack at x
		// 10 and a player at 12.5 give 2.5, which is in range.
		diff	=	diff > 0 ? diff : -diff;

		if ((diff < 3) && (!m_Released))
		{
			ObjectIDCard	objectIDCard	=	GetComponent<ObjectIDCard>();
			Game.Instance.m_PlayerVehicle.TakeDamage(50, objectIDCard.m_ObjectID);
			m_DoneDamage	=	true;
		}
	}

	void FixedUpdate()
	{
		if (m_Active)
		{
			m_Timer	+=	Time.fixedDeltaTime;
			transform.Translate(3f * Time.fixedDeltaTime, 0, 0);
			// Every half second the flicker restarts and the timer goes back to zero.
			if (m_Timer > 0.5f)
			{
				StopCoroutine("AttackAnimation");
				StartCoroutine("AttackAnimation");
				m_Timer	=	0;
			}
		}
	}
}
