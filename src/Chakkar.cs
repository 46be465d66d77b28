/*
 * Damages or breaks whatever its 2D trigger overlaps: enemies take 500 damage, obstacles are hit
 * and have their Breaker and HitBlastObject parts triggered, breakers break, and enemy bullets
 * explode. A "Break All" object makes it burst into an explosion effect and deactivate itself.
 * Entering is handled the same as staying, so damage repeats on each overlapping physics step.
 */
using UnityEngine;

public class Chakkar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnDestroy()
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		OnTriggerStay2D (other);
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.CompareTag("Enemy"))
		{
			Enemy enemy = other.GetComponent<Enemy>();
			if (!enemy)
			{
				return;
			}
			enemy.TakeDamage(500);
		}
		else if (other.CompareTag("Obstacles"))
		{
			Obstacle obstacle = other.GetComponent<Obstacle>();
			if (obstacle)
			{
				// An obstacle already marked destroyed ends the whole check, so its Breaker and
				// HitBlastObject are not triggered either.
				if (obstacle.m_Destroyed)
				{
					return;
				}
				obstacle.Hit();
			}
			
			Breaker breaker = other.GetComponent<Breaker>();
			if (breaker)
			{
				breaker.Break();
			}

			HitBlastObject blastObject = other.GetComponent<HitBlastObject>();

			if (blastObject)
			{
				blastObject.Hit();
			}

		}
		else if (other.CompareTag("Breaker"))
		{
			Breaker breaker = other.GetComponent<Breaker>();
			if (breaker)
			{
				breaker.Break();
			}
		}
		else if (other.CompareTag("Break All"))
		{
			BreakChakkar();
		}
		else if (other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet"))
		{
			EnemyBullet enemyBullet = other.GetComponent<EnemyBullet>();
			enemyBullet.ExplodeAndDead();
		}

	}

	public void BreakChakkar()
	{
		ExplosionEffect explosion = BulletsCollector.Instance.GetExplosionEffect(ExplosionEffect.eExplosionEffect.EFFECT_VULCAN_BULLET_BURST);
		// Deactivation happens only after a pooled explosion effect is obtained, placed at this
		// transform and emitted.
		if (!explosion)
		{
			return;
		}
		explosion.transform.position = transform.position;
		explosion.transform.rotation = transform.rotation;
		explosion.Emit(1);
		this.gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	}
}
