/*
 * An obstacle that, after respawning and a one-second delay, checks every half second whether the
 * player vehicle is within m_CloseDistance and, if so, damages it, tagged with the ObjectIDCard id
 * from this object or a parent. Hit switches to the damaged sprite, stops those checks and kills
 * it.
 */
using UnityEngine;
using System.Collections;

public class Pipe : Obstacle
{
	public Sprite m_Damage0;
	public Sprite m_Damage1;

	public float m_CloseDistance = 2.0f;
	public int m_HitDamage = 5;

	private SpriteRenderer m_Image;

	/// <summary>
	/// Must run before Respawn or Hit, since both use m_Image.
	/// </summary>
	public void InitObstacle()
	{
		m_Image = GetComponent<SpriteRenderer>();
	}

	public override void Respawn()
	{
		base.Respawn();
		m_Image.sprite = m_Damage0;
		StartCoroutine("Damager");
	}

	IEnumerator Damager()
	{
		yield return new WaitForSeconds(1.0f);
		while(true)
		{
			if(Game.Instance.m_PlayerVehicle != null)
			{
				float distance = Vector3.Distance(Game.Instance.m_PlayerVehicle.transform.position, transform.position);
				if(!m_Destroyed)
				{
					if(distance < m_CloseDistance)
					{
						ObjectIDCard objIdCard = GetComponent<ObjectIDCard>();
						if(objIdCard == null)
							objIdCard = GetComponentInParent<ObjectIDCard>();
						Game.Instance.m_PlayerVehicle.HitGasPipe();
						Game.Instance.m_PlayerVehicle.TakeDamage(m_HitDamage, objIdCard.m_ObjectID);			
					}
				}
			}

			yield return new WaitForSeconds(0.5f);	
		}
	}

	public override void Hit()
	{
		if(!m_Active)
			return;
		if(m_Destroyed)
			return;
		
		KillStreak.Instance.AddDeath(transform.position);
		m_Image.sprite = m_Damage1;
		// Stopping by name works because Damager was started by name.
		StopCoroutine("Damager");
		Die();
	}	

	void OnCollisionEnter2D(Collision2D coll)
	{	
		if(coll.collider.CompareTag("Auto"))
		{
			ObjectIDCard objIdCard = GetComponent<ObjectIDCard>();
			if(objIdCard == null)
				objIdCard = GetComponentInParent<ObjectIDCard>();
			Game.Instance.m_PlayerVehicle.TakeDamage(m_HitDamage, objIdCard.m_ObjectID);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{	
		// StartAction activates it only once, EndAction kills it, and touching Auto counts as a
		// hit.
		if(other.CompareTag("StartAction"))
		{			
			if(m_Active)
				return;
			m_Active = true;
		}
		if(other.CompareTag("EndAction"))
		{			
			Die();
		}
		if(other.CompareTag("Auto"))
		{			
			Hit();
		}
	}
}
