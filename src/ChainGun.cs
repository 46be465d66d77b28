/*
 * Runs a repeating spell attack in which one large projectile is launched forward, spinning and
 * growing, and then bursts into a ring of separate bullets. Start caches the Bullet children of
 * m_FullBullet, hides them, and starts the FireTimer coroutine. FireTimer then calls Fire and
 * FullBulletExplode in turn until PackUp stops it. m_LocalScale is a shared scratch vector that is
 * reset before each use.
 */
using UnityEngine;
using System.Collections;

public class ChainGun : Spells
{
	public Transform m_BulletSpawnPosition;
	public SpriteRenderer m_MainBulletSprite;
	public GameObject	m_FullBullet;
	private Bullet[] m_Bullets;
	public ParticleSystem	m_ExplosionEffect;

	private Vector3		m_LocalScale	=	new Vector3(0.5f, 0.5f, 0.5f);

	public override void Start()
	{
		base.Start();
		// The bullets are cached once, while they are still children, because each explosion
		// unparents them and a later search would not find them.
		m_Bullets	=	 m_FullBullet.GetComponentsInChildren<Bullet>();
		m_FullBullet.SetActive(false);

		int	len = m_Bullets.Length;
		for (int i=0; i<len; i++)
		{
			m_Bullets[i].gameObject.SetActive(false);
		}
		// Stopping by name first keeps a repeated Start from running two timer loops.
		StopCoroutine("FireTimer");
		StartCoroutine("FireTimer");
	}

	public override void PackUp()
	{
		base.PackUp();
		StopCoroutine("FireTimer");
		int	len = m_Bullets.Length;
		for (int i=0; i<len; i++)
		{
			// Moves the bullets, which each explosion leaves at the scene root, back under this
			// object.
			m_Bullets[i].transform.parent		=	transform;
		}
	}


	void Fire()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_CHAIN_GUN_BULLET_MOVE);
		m_FullBullet.SetActive(true);
		m_FullBullet.transform.localPosition	=	m_BulletSpawnPosition.localPosition;
		m_FullBullet.transform.localRotation	=	Quaternion.identity;
		m_LocalScale.x							=	0.5f;
		m_LocalScale.y							=	0.5f;
		m_LocalScale.z							=	0.5f;
		m_FullBullet.transform.localScale		=	m_LocalScale;

		iTween.Stop(m_FullBullet.gameObject);
		iTween.Stop(m_MainBulletSprite.gameObject);
		// Moves 10 local units along x in 0.5 s with a sharp slowdown. The sprite spin below uses
		// the same timing, and its 1800 degrees make five full turns.
		iTween.MoveTo(m_FullBullet.gameObject, iTween.Hash("x", 10f, "easetype", iTween.EaseType.easeOutExpo, "time", 0.5f, "islocal", true));
		iTween.RotateBy(m_MainBulletSprite.gameObject, iTween.Hash("z", 1800f, "easetype", iTween.EaseType.easeOutExpo, "time", 0.5f, "islocal", true));
		// Grows from the 0.5 scale set above to 2 over 0.3 s, so it reaches full size before the
		// move ends.
		iTween.ScaleTo(m_FullBullet.gameObject, iTween.Hash("x", 2f, "y", 2f, "z", 2f, "easetype", iTween.EaseType.linear, "time", 0.3, "islocal", true));
	}

	void FullBulletExplode()
	{
		// Each bullet is turned 22.5 degrees past the one before, so 16 bullets cover a full 360
		// degree ring and fewer bullets cover only part of it.
		float		angle	=	0;
		SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_CHAIN_GUN_BULLET_BLAST);

		m_ExplosionEffect.transform.position		=	m_FullBullet.transform.position;
		m_ExplosionEffect.Play();
		int	len = m_Bullets.Length;
		for (int i=0; i<len; i++)
		{
			m_Bullets[i].gameObject.SetActive(true);
			m_Bullets[i].Respawn();
			// Parenting to the full bullet with a zero local position places the bullet at the
			// blast point. Unparenting afterwards keeps that world pose and frees it from the full
			// bullet, which is hidden below.
			m_Bullets[i].transform.parent		=	m_FullBullet.transform;
			m_Bullets[i].transform.localPosition		=	Vector3.zero;
			m_Bullets[i].transform.localRotation		=	(Quaternion.Euler(0, 0, angle));
			m_LocalScale.x	=	1f;
			m_LocalScale.y	=	1f;
			m_LocalScale.z	=	1f;
			m_Bullets[i].transform.localScale			=	m_LocalScale;
			m_Bullets[i].transform.parent		=	null;
			// Zoom gets the bullet's own right axis, which the rotation above has turned toward
			// its slot in the ring.
			m_Bullets[i].Zoom(m_Bullets[i].transform.right);
			angle	+=	22.5f;
		}

		m_FullBullet.SetActive(false);
	}

	IEnumerator	FireTimer()
	{
		while(true)
		{
			// One cycle takes 1.1 s. The 0.6 s wait outlasts the 0.5 s move tween, so the burst
			// happens after the projectile has stopped.
			yield return new WaitForSeconds(0.5f);
			Fire();
			yield return new WaitForSeconds(0.6f);
			FullBulletExplode();
		}
	}
}
