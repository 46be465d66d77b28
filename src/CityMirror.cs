/*
 * Mirror trap. 1.2 s after activation, the gun fires a bullet at impulse 12 along the spawn
 * point's right axis. 0.16 s later, the bullet's force is cleared and it is fired again at impulse
 * 14 along the mirror's negative right axis. A radar beam hit breaks the mirror, and Release
 * cancels both pending invokes.
 */
using UnityEngine;

public class CityMirror : LockReleaseObject
{
	public Transform		m_BulletSpawnPosition;
	public GameObject		m_Mirror;
	public GameObject		m_Gun;
	public MuzzleFire		m_MuzzleFire;
	public TinyMonkeyBullet	m_CityMirrorBullet;
	public Breaker			m_MirrorBreaker;

	public override void Activate()
	{
		base.Activate();
		// The bullet stays hidden until Fire shows it again.
		m_CityMirrorBullet.gameObject.SetActive(false);
		Invoke("Fire", 1.2f);
	}

	public override void RadarBeamHit()
	{
		m_MirrorBreaker.Break();
	}

	public override void Reset()
	{
		base.Reset();
	}

	public override void Release()
	{
		CancelInvoke("Fire");
		CancelInvoke("DeviateBullet");
		base.Release();
	}
	
	void Fire()
	{
		m_CityMirrorBullet.gameObject.SetActive(true);
		m_CityMirrorBullet.Respawn();
		m_CityMirrorBullet.transform.position	=	m_BulletSpawnPosition.position;
		m_CityMirrorBullet.m_ImpulseForce	=	12;
		m_CityMirrorBullet.Fire(m_BulletSpawnPosition.right);
		m_MuzzleFire.Muzzle();
		Invoke("DeviateBullet", 0.16f);
		SoundManager.Instance.PlayClip(m_FireSound);
	}

	void DeviateBullet()
	{
		// The deflection reuses the same bullet object, with its force cleared before the new
		// impulse is set.
		m_CityMirrorBullet.ClearForce();
		m_CityMirrorBullet.m_ImpulseForce	=	14;
		m_CityMirrorBullet.Fire(-m_Mirror.transform.right);
		SoundManager.Instance.PlayClip(m_FireSound);
	}
}
