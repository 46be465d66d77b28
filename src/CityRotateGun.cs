/*
 * Gun that slides from its start position toward a point 15 units right of this object and back,
 * forever, while firing a pooled drone bullet every 0.5 s. Reset, Release and OnDestroy cancel the
 * firing and kill the slide tween.
 */
using UnityEngine;
using DG.Tweening;

public class CityRotateGun : LockReleaseObject
{
	public Transform	m_BulletSpawnPosition;
	public Transform	m_Gun;
	public MuzzleFire	m_MuzzleFire;
	public Transform	m_StartPosition;

	public override void Activate()
	{
		base.Activate();

		m_Gun.DOKill();
		m_Gun.position = m_StartPosition.position;
		// The random duration applies to each leg, so a roll of 3 gives 3 s out and 3 s back.
		m_Gun.DOMoveX(transform.position.x + 15, Random.Range(1f, 5f)).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
		InvokeRepeating("Fire", 0.5f, 0.5f);
	}

	public override void Reset()
	{
		CancelInvoke("Fire");
		m_Gun.DOKill();
		base.Reset();
	}

	public override void Release()
	{
		CancelInvoke("Fire");
		m_Gun.DOKill();
		base.Release();
	}

    public override void OnDestroy()
    {
		base.OnDestroy();
		m_Gun.DOKill();
	}

	void Fire()
	{
		EnemyBullet	bullet	=	BulletsCollector.Instance.GetBullet(EnemyBullet.eBulletType.BULLET_DRONE_BULLET);
		bullet.m_Damage	=	10;
		bullet.transform.parent	=	m_BulletSpawnPosition;
		bullet.transform.localPosition	=	Vector3.zero;
		// A 90 degree z turn points the bullet's right axis along the spawn point's up axis.
		// Firing along negative right therefore sends it along the spawn point's down.
		bullet.transform.localRotation	=	Quaternion.Euler(0f, 0f, 90f);
		// Unparenting keeps the world pose just set, so the bullet no longer follows the moving
		// gun.
		bullet.transform.parent = null;
		bullet.Fire(-bullet.transform.right);
		m_MuzzleFire.Muzzle();
		SoundManager.Instance.PlayClip(m_FireSound);
	}
}
