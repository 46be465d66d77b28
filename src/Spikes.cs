/*
 * A spike obstacle that rises when its trigger meets StartAction and damages the player vehicle on
 * contact. Hit records a death with KillStreak, pushes the spikes away from the vehicle and calls
 * Die. Die marks the obstacle destroyed and free and disables it one second later. Respawn gives a
 * random tilt and restores the spike poses, so InitObstacle must have run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class Spikes: Obstacle
{
	public SpikeSet m_SpikesSet;


	public void InitObstacle()
	{
		m_SpikesSet.InitSpikeSet();
	}

	public override void Respawn()
	{
		base.Respawn();
		transform.rotation = Quaternion.Euler(0, 0, Random.Range(10.0f, -20.0f));

		m_SpikesSet.Reset();
	}


	public override void Hit()
	{
		// These two flags make Hit act at most once per spawn, and only after StartAction has
		// activated the obstacle.
		if (!m_Active) return;
		if (m_Destroyed) return;

		KillStreak.Instance.AddDeath(transform.position);
		// Send some force to the spikes

		Vector3 hitDir = transform.position - Game.Instance.m_PlayerVehicle.transform.position;
		hitDir = hitDir.normalized;
		m_SpikesSet.Hit(hitDir);

		Die();
	}

	IEnumerator LateDisable()
	{
		yield return new WaitForSeconds(1);
		gameObject.SetActive(false);
	}

	public override void Die()
	{
		m_Destroyed = true;
		m_Active = false;
		m_Free = true;
		// The one-second delay lets the loose spikes fly before the object is hidden.
		StartCoroutine(LateDisable());
	}

	/// <summary>
	/// Collision and trigger contacts are handled alike, and the m_Destroyed check keeps one spawn
	/// from damaging the vehicle twice.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.collider.CompareTag("Auto"))
		{
			if (!m_Destroyed)
			{
				// Damage Auto
				ObjectIDCard objCard = GetComponent<ObjectIDCard>();
				// The ID card may be on this object or on a parent.
				if (objCard == null) objCard = GetComponentInParent<ObjectIDCard>();
				Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objCard.m_ObjectID);
				Hit();
			}
		}
	}

	void Comeup()
	{
		// Rises 1 to 2.5 units along its up axis after a 0.3 to 0.6 second delay, bouncing at the
		// end.
		Vector3 amount = transform.up * Random.Range(1.0f, 2.5f);
		float delay = Random.Range(0.3f, 0.6f);
		iTween.MoveBy(gameObject, iTween.Hash("amount", amount,
			"time", 0.5f,
			"islocal", true,
			"delay", delay,
			"easetype", iTween.EaseType.easeOutBounce));
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.CompareTag("StartAction") ) 
		{
			Comeup();
			m_Active = true;
		}

		if (other.CompareTag("EndAction"))
		{
			Die();
		}



		if (other.CompareTag("Auto"))
		{
			if (!m_Destroyed)
			{
				// Damage Auto
				ObjectIDCard objCard = GetComponent<ObjectIDCard>();
				if (objCard == null) objCard = GetComponentInParent<ObjectIDCard>();
				Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objCard.m_ObjectID);
				Hit();
			}
		}
	}

}
