/*
 * Fires bullets from a pool. Fire drops calls arriving within m_FireDelay of the last shot, then
 * FireBullet relaunches the first finished bullet from the spawn point along the gun's right
 * vector. Start fills the pool with dead instances, and OnDestroy removes any that remain.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public bool m_BulletAutoDestroy = false;
	public Transform m_RunFireSpawnPosition;

	public float m_FireDelay = 0.2f;
	public ParticleSystem m_MuzzleFlash;

	public int m_BulletPoolCount = 10;
	public Bullet m_BulletPrefab;
	public Bullet[] m_BulletPool;

	private float m_PreviousFireTime;

	//***************************************************************************
	public virtual void Fire()
	{
		// With a 0.2 delay, a call 0.15 seconds after the previous shot does nothing.
		if(Time.time - m_PreviousFireTime < m_FireDelay)
			return;
		
		m_PreviousFireTime = Time.time;
		FireBullet();
	}

	//***************************************************************************
	void OnDestroy()
	{
		for(int i = 0; i < m_BulletPoolCount; ++i)
		{
			if (m_BulletPool.Length > i && m_BulletPool[i] != null)
				Destroy (m_BulletPool[i].gameObject);	
		}
	}

	//***************************************************************************
	public void FireBullet()
	{
		m_MuzzleFlash.Play();

		for(int i = 0; i < m_BulletPoolCount; ++i)
		{
			if (m_BulletPool[i] == null) {

				print ("Bullet " + i + " is missing");
				continue;
			}

			m_BulletPool[i].gameObject.SetActive(true);
			if(m_BulletPool[i].m_Done)
			{
				m_BulletPool[i].transform.position = m_RunFireSpawnPosition.position;
				m_BulletPool[i].transform.rotation = transform.rotation;
				m_BulletPool[i].Respawn();
				m_BulletPool[i].Zoom(transform.right);
				FireSound();
				// Only one bullet launches per shot. If none is finished, only the muzzle flash
				// plays.
				return;
			}
		}
	}

	//***************************************************************************
	void FireSound()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_GUN_FIRE, 0);
	}

	//***************************************************************************
	void Start()
	{
		 
		m_BulletPool = new Bullet[m_BulletPoolCount];
        
        for (int i = 0; i < m_BulletPoolCount; ++i)
        {
            m_BulletPool[i] = Instantiate(m_BulletPrefab);
            m_BulletPool[i].Die();
            if (m_BulletAutoDestroy)
            {
            	// Destroyed after 10 seconds. Unity then compares it equal to null, so FireBullet
            	// reports it missing.
            	Destroy(m_BulletPool[i].gameObject, 10);
            }
        }
	}
		
}
