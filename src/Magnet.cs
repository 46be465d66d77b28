/*
 * Deals 500 damage to any Enemy-tagged collider it overlaps, on each trigger callback, and
 * explodes enemy bullets. Entering is treated the same as staying.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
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
		
		// This check runs even after the enemy branch, so one collider can meet both.
		if (other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet"))
		{
			EnemyBullet enemyBullet = other.GetComponent<EnemyBullet>();
			enemyBullet.ExplodeAndDead();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
