/*
 * Enemy that fires one pooled creature bullet the first time the player comes within 16 units
 * horizontally after activation, squashing its bar and moving its cabin as it fires. Activate
 * restores the bar scale, re-enables the damager and destroys any bullet left from an earlier run.
 * Release disables the damager, stops the tweens and hides the bars.
 */
using UnityEngine;
using DG.Tweening;

public class CityCreatureCabin : LockReleaseObject
{
	public	Transform	m_BulletSpawnPosition;
	public	GameObject	m_BarCompress;
	public	GameObject	m_ExtensionBars;
	public	Vector3		m_BarCompressStartScale	=	new Vector3(2f, 2f, 2f);
	public	GameObject	m_CreatureCabin;
	private float		m_Timer;
	/// <summary>
	/// Set when the shot is taken and cleared only in Activate, so each activation fires once.
	/// </summary>
	private bool		m_Fired;
	public	Damager		m_Damager;

	private	EnemyBullet	m_CreatureBullet;

	public override void Activate()
	{
		base.Activate();
		m_BarCompress.SetActive(true);
		m_ExtensionBars.SetActive(true);
		m_BarCompress.transform.DOKill();
		m_BarCompress.transform.localScale	=	m_BarCompressStartScale;
		m_CreatureCabin.transform.DOKill();
		iTween.Stop(m_BarCompress.gameObject);
		m_Timer								=	0;
		m_Fired								=	false;
		m_Damager.GetComponent<Collider2D>().enabled	=	true;
		m_Damager.enabled					=	true;
		// A bullet kept from the previous activation is destroyed and dropped, so only one is ever
		// tracked.
		if (m_CreatureBullet != null)
		{
			m_CreatureBullet.Destroy();
			m_CreatureBullet	=	null;
		}
	}

	public override void Reset()
	{
		m_BarCompress.transform.DOKill();
		m_CreatureCabin.transform.DOKill();
		base.Reset();
	}

	public override void Release()
	{
		m_Damager.enabled					=	false;
		m_Damager.GetComponent<Collider2D>().enabled	=	false;
		iTween.Stop(m_BarCompress.gameObject);
		m_BarCompress.transform.DOKill();
		m_CreatureCabin.transform.DOKill();
		m_BarCompress.SetActive(false);
		m_ExtensionBars.SetActive(false);
		base.Release();
	}


	void Fire()
	{
		m_CreatureBullet	=	BulletsCollector.Instance.GetBullet(EnemyBullet.eBulletType.BULLET_CITY_CREATURE_BULLET);
		// If the pool returns nothing the shot is skipped, yet FixedUpdate still marks the cabin
		// as fired.
		if (m_CreatureBullet == null)
		{
			return;
		}

		// Parenting to the spawn point and then unparenting leaves the bullet at the spawn point
		// in world space, free of this object's motion.
		m_CreatureBullet.transform.parent	=	m_BulletSpawnPosition;
		m_CreatureBullet.transform.localPosition	=	Vector3.zero;
		m_CreatureBullet.transform.parent	=	null;
		m_CreatureBullet.transform.localScale = new Vector3(2,2,2);
		m_CreatureBullet.Fire(transform.right);
		SoundManager.Instance.PlayClip(m_FireSound);
	}


	void FixedUpdate()
	{
		if (m_Active)
		{
			m_Timer	+=	Time.fixedDeltaTime;
			// Once the cabin has fired or been released, the distance check below no longer runs.
			if (m_Fired || m_Released)
			{
				return;
			}
			float	diff	=	Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			diff	=	diff > 0 ? diff : -diff;
			if (diff < 16)
			{
				// The bar squashes to y scale 1 from its start scale of 2, while the cabin moves
				// to local y 3.78. Both take 0.2 s with an overshooting ease.
				iTween.ScaleTo(m_BarCompress.gameObject, iTween.Hash("y", 1f, "time", 0.2f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
				m_CreatureCabin.transform.DOLocalMoveY(3.78f, 0.2f).SetEase(Ease.InBack);
				Fire();
				m_Timer		=	0;
				m_Fired		=	true;
			}
		}
	}

}
