/*
 * A Breaker whose trigger damages the player vehicle and breaks once on Auto contact. Player
 * bullets only spawn an explosion on this object's layer and then have Die called.
 */
using UnityEngine;

public class StoneBaseBreaker : Breaker 
{
	public override void OnTriggerEnter2D(Collider2D other)
	{
        if(m_Broken)
        {
            return;
        }

        if (other.CompareTag("Auto"))
        {

			ObjectIDCard objectIdCard = GetComponent<ObjectIDCard>();

			if(objectIdCard == null)
			{
				objectIdCard = GetComponentInParent<ObjectIDCard>();
			}

            Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objectIdCard.m_ObjectID);
			Break();
        }
        else if (other.CompareTag("PlayerBullet"))
        {
            Bullet bullet = other.GetComponent<Bullet>();

            bullet.SpawnExplosion(gameObject.layer);

            bullet.Die();
		}
	}
}
