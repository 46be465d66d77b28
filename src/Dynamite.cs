/*
 * Breakable dynamite. Once broken, it plays its sound and pooled explosion effect and releases
 * every linked lock. It then casts ten rays, each five units long, in evenly spaced directions,
 * breaking any Breaker and dealing 100 damage to any Enemy they hit, before deactivating itself.
 */
using UnityEngine;
using DG.Tweening;

public class Dynamite : Breaker
{

	public ForceActivator[] m_ForceActivators;
	public LockRelease[] m_LockRelease;
	public AudioSource m_BreakSoundEffect;
	public LayerMask m_LayerMask;
	private Vector2 m_Dir;

	private void OnDestroy()
	{
		Rigidbody2D rb = GetComponent<Rigidbody2D>();
		rb.DOKill();
	}

	public override void Break()
	{
		// This guard stops a second Break from exploding again.
		if (m_Broken)
		{
			return;
		}

		base.Break();

		if (m_BreakSoundEffect != null)
		{
			m_BreakSoundEffect.Play();
		}

		ExplosionEffect ee = BulletsCollector.Instance.GetExplosionEffect(ExplosionEffect.eExplosionEffect.EFFECT_DYNAMITE_EXPLOSION);
		if (ee != null)
		{
			ee.transform.position = transform.position;
			ee.transform.rotation = Quaternion.identity;
			ee.Emit(1);
		}

		int lockReleaseCount = m_LockRelease.Length;

		for (int i = 0; i < lockReleaseCount; i++)
		{
			m_LockRelease[i].Release();
		}

		// 36 degrees in radians, so the rays point at 0, 36, 72 and so on up to 324 degrees.
		float div = 360.0f / 10.0f * Mathf.Deg2Rad;

		for (int i = 0; i < 10; i++)
		{
			m_Dir.x = Mathf.Cos(div * i);
			m_Dir.y = Mathf.Sin(div * i);

			RaycastHit2D rh = Physics2D.Raycast(transform.position, m_Dir, 5.0f, m_LayerMask);

			if (rh.collider != null)
			{
				Breaker b = rh.collider.GetComponent<Breaker>();

				if (b != null)
				{
					b.Break();
				}

				Enemy e = rh.collider.GetComponent<Enemy>();

				if (e != null)
				{
					e.TakeDamage(100);
				}
			}	
		}

		this.gameObject.SetActive(false);
	}
}
