/*
 * Enemy that, the first time the player comes within 17 units horizontally, rises to world y 15
 * over 2 s and fires bug egg bullets every 0.2 s. Activate and Die stop its tweens and the
 * FireMode coroutine. m_FireStarted limits the trigger to once per activation.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Cockroach : Enemy
{
	public Transform	m_BulletSpawnPosition1;
	bool			m_FireStarted;
	/// <summary>
	/// Fixed firing direction, mostly downward and slightly left, regardless of the enemy's facing.
	/// </summary>
	Vector3			m_FireDir	=	new Vector3(-0.2f, -0.9f, 0);

	public override void Activate()
	{
		base.Activate();

		iTween.Stop(gameObject);
		transform.DOKill();
		StopCoroutine("FireMode");
		m_FireStarted	=	false;
	}

	void OnDrawGizmos()
	{
		Gizmos.color		=	new Color(0.2f, 0.9f, 0.3f);
		Gizmos.DrawSphere(transform.position, 0.5f);
	}

	void Fire()
	{
		SoundManager.Instance.PlayClip(m_FireSound);
		// The pooled bullet is cast to TinyMonkeyBullet, so the BULLET_BUG_EGG pool must hold that
		// type.
		TinyMonkeyBullet	lastBullet	=	(TinyMonkeyBullet)BulletsCollector.Instance.GetBullet(EnemyBullet.eBulletType.BULLET_BUG_EGG);
		lastBullet.transform.position	=	m_BulletSpawnPosition1.position;
		lastBullet.transform.rotation	=	m_BulletSpawnPosition1.rotation;
		lastBullet.Fire(m_FireDir);
	}

	public override	void	Die()
	{
		iTween.Stop(gameObject);
		transform.DOKill();
		StopCoroutine("FireMode");
		base.Die();
	}

	IEnumerator	FireMode()
	{
		// The first egg comes 0.2 s after the trigger, then one every 0.2 s until the coroutine is
		// stopped.
		yield return new WaitForSeconds(0.2f);
		while(true)
		{
			Fire();
			yield return new WaitForSeconds(0.2f);
		}
	}

	public override void FixedUpdate()
	{
		// A dead enemy skips even the base update.
		if (m_Dead)
		{
			return;
		}

		base.FixedUpdate();
		if (m_Active)
		{
			if (m_FireStarted)
			{
				return;
			}
			float	diff	=	Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			diff	=	diff > 0 ? diff : -diff;
			if (diff <  17)
			{
				transform.DOKill();
				transform.DOMoveY(15, 2f).SetEase(Ease.Linear);
				StartCoroutine("FireMode");
				m_FireStarted	=	true;
			}
		}
	}
}
