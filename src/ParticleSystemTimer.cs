/*
 * A blast trigger that acts by tag; only the first matching branch runs. Enemies take 122 damage.
 * Obstacles that are not destroyed get every hit hook they carry, Breaker-tagged objects break,
 * enemy bullets explode, and a boss takes 25 damage and glows.
 */
using UnityEngine;

public class ParticleSystemTimer : MonoBehaviour {
	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("Enemy")) {
			Enemy enemy = other.GetComponent<Enemy>();
			if(enemy == null) {
				return;
			}

			enemy.TakeDamage(122);
		}
		else if(other.CompareTag("Obstacles")) {			
			Obstacle obst = other.GetComponent<Obstacle>();
			if(obst != null) {
				// An obstacle that is already destroyed returns here, so its Breaker,
				// HitBlastObject and DamageStateObject hooks are skipped too.
				if(obst.m_Destroyed == true) {
					return;
				}
				obst.Hit();
			}

			Breaker br = other.GetComponent<Breaker>();
			if(br != null) {
				br.Break();
			}

			HitBlastObject hitBlastObject = other.GetComponent<HitBlastObject>();
			if(hitBlastObject != null) {
				hitBlastObject.Hit();
			}

			DamageStateObject dso = other.GetComponent<DamageStateObject>();
			if(dso != null) {
				dso.Hit();
			}
		}
		else if(other.CompareTag("Breaker")) {
			Breaker breaker = other.GetComponent<Breaker>();
			if(breaker != null) {
				breaker.Break();
			}
		}
		else if ( other.gameObject.layer == LayerMask.NameToLayer ("EnemyBullet"))
		{
			EnemyBullet eb = other.GetComponent<EnemyBullet>();
			eb.ExplodeAndDead();
		}
		else if(other.CompareTag("Boss")) {
			// Damage goes to the first Boss found in the scene, not necessarily the component on
			// the collider that was hit.
			Boss boss = FindObjectOfType<Boss>();
			if(boss != null) {
				boss.TakeDamage(25);
			}

			GlowSpots glow = other.GetComponentInChildren<GlowSpots>();
			if(glow != null) {
				glow.Glow();
			}
		}

	}
}
