/*
 * On Start, picks the knife holder that matches the player vehicle's type: land enables the land
 * holder, while sky or water enables the other, and the unused holder is destroyed. It also sets
 * the vehicle's shield flag until PackUp clears it. While overlapping, enemies take 400 damage per
 * trigger callback and enemy bullets explode.
 */
using UnityEngine;

public class Shield : Spells
{

	public GameObject m_KnifeHolderLand;
	public GameObject m_KnifeHolderUW;

	public bool m_Flying;

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();

		// Without a Game instance no holder is activated and the shield flag is left unchanged.
		if (Game.Instance)
		{
			if (Game.Instance.m_PlayerVehicle.m_AutoType == Vehicle.AutoType.AUTO_LAND)
			{
				m_KnifeHolderLand.gameObject.SetActive(true);
				if (m_KnifeHolderUW)
				{
					Destroy (m_KnifeHolderUW);
				}
			}

			if (Game.Instance.m_PlayerVehicle.m_AutoType == Vehicle.AutoType.AUTO_SKY 
				|| Game.Instance.m_PlayerVehicle.m_AutoType == Vehicle.AutoType.AUTO_WATER)
			{
				if (m_KnifeHolderLand)
				{
					Destroy (m_KnifeHolderLand);
				}
				m_KnifeHolderUW.gameObject.SetActive(true);
			}

			Game.Instance.m_PlayerVehicle.m_ShieldOn = true;
		}
	}

	public override void PackUp ()
	{
		base.PackUp ();

		if (Game.Instance)
		{
			Game.Instance.m_PlayerVehicle.m_ShieldOn = false;
		}
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.CompareTag("Enemy"))
		{
			Enemy enemy = other.GetComponent<Enemy>();
			enemy.TakeDamage(400);
		}
		else if (other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet"))
		{
			EnemyBullet enemyBullet = other.GetComponent<EnemyBullet>();
			enemyBullet.ExplodeAndDead();
		}

	}
}
