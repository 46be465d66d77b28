/*
 * Obstacle that records its parts' local poses once, then damages the player's vehicle on contact,
 * hides its wheels and flings the loose parts before removing itself two seconds later. Respawn
 * restores the wheels and the part poses. m_Active, set by a start trigger, and m_Destroyed gate
 * the hit so it happens at most once per life.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dustbin : Obstacle 
{
	public GameObject m_FronWheel;
	public GameObject m_BackWheel;
	public Rigidbody2D[] m_Binset;
	Vector3[] m_StartPosition;
	Quaternion[] m_StartRotation;
	public GameObject m_Cap;


	public void OnDrawGizmos() 
	{
		Gizmos.color = new Color(0.2f, 0.5f, 0.8f);
		Gizmos.DrawSphere(transform.position, 1f);
	}

	public void InitObstacle()
	{
		// Must run before Respawn, which reads these arrays by the same index as m_Binset.
		m_StartPosition = new Vector3[m_Binset.Length];
		m_StartRotation = new Quaternion[m_Binset.Length];
		int count = m_Binset.Length;
		for(int i = 0; i < count; i++)
		{
			Rigidbody2D body = m_Binset[i];
			body.Sleep();
			m_StartPosition[i] = body.transform.localPosition;
			m_StartRotation[i] = body.transform.localRotation;
		}
	}
	
	public override void Respawn()
	{
		base.Respawn();
		m_FronWheel.SetActive(true);
		m_BackWheel.SetActive(true);

		int count = m_Binset.Length;
		for(int i = 0; i < count; i++)
		{
			Rigidbody2D body = m_Binset[i];
			body.Sleep();
			// Kinematic keeps each part fixed in its restored pose until the next hit releases it.
			body.isKinematic = true;
			body.transform.localPosition = m_StartPosition[i];
			body.transform.localRotation = m_StartRotation[i];
		}
	}

	public override void Hit()
	{
		if(!m_Active)
			return;
		
		if(m_Destroyed)
			return;
		
		m_Destroyed = true;
		KillStreak.Instance.AddDeath(transform.position);		
		
		m_FronWheel.SetActive(false);
		m_BackWheel.SetActive(false);
		
		// Points from the player to the bin, so positive force pushes parts away from the vehicle.
		Vector3 orientation = (transform.position - Game.Instance.m_PlayerVehicle.transform.position).normalized;
		int count = m_Binset.Length;
		for(int i = 0; i < count; i++)
		{
			Rigidbody2D body = m_Binset[i];
			
			body.WakeUp();
			body.isKinematic = false;
			// Force is random between -200 and 500, so some parts fly back toward the player;
			// torque is random between 60 and 200.
			body.AddForce(orientation*UnityEngine.Random.Range(-200,1.0f * 100 * 5));
			body.AddTorque(UnityEngine.Random.Range(60,1.0f * 20 * 10));
		}

		StartCoroutine(LateDestroy());
	}

	IEnumerator LateDestroy()
	{	
		// Gives the scattered parts time to be seen flying before Die removes the bin.
		yield return new WaitForSeconds(2.0f);
		Die();
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		// Both collision and trigger contacts deal damage; m_Destroyed, set in Hit, stops a second
		// contact from damaging again.
		if(coll.collider.CompareTag("Auto") && !m_Destroyed)
		{
			ObjectIDCard objectIDCard = GetComponent<ObjectIDCard>();
			if(objectIDCard == null)
				objectIDCard = GetComponentInParent<ObjectIDCard>();

			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objectIDCard.m_ObjectID);
			Hit();
		}
	}

	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.CompareTag("StartAction"))
		{
			m_Active = true;
		}
		
		// Reaching the end marker removes the bin even if it was never hit.
		if(other.CompareTag("EndAction"))
		{
			Die();
		}

		if(other.CompareTag("Auto") && !m_Destroyed)
		{
			ObjectIDCard objectIDCard = GetComponent<ObjectIDCard>();
			if(objectIDCard == null)
				objectIDCard = GetComponentInParent<ObjectIDCard>();

			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objectIDCard.m_ObjectID);
			Hit();
		}
	}

}
