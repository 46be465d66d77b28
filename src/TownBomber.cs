/*
 * Trap that launches a bomb when the player's vehicle comes within 12 units on x. Activate re-arms
 * it: it puts the bomb back under the trap, freezes it as kinematic with zero velocity, resets
 * child hit objects and the bomb's Resetter, and hides the spikes. Firing shows the spikes,
 * detaches the bomb so physics moves it, pushes it upward with a random force and spin, and sinks
 * the machine 15 units.
 */
using UnityEngine;
using DG.Tweening;
public class TownBomber : LockReleaseObject
{
	public Transform m_BomberMachine;
	public Rigidbody2D m_Bomb;
	public Vector3 m_BombInitialPosition = Vector3.zero;
	public ParticleSystem m_BombSpark;
	public GameObject m_LeftSpike;
	public GameObject m_RightSpike;
	public float m_MinForce = 100f;
	public float m_MaxForce = 300f;
	public float m_MinTorque = 100f;
	public float m_MaxTorque = 300f;
	Vector2 m_BombForce = new Vector2 (0f, 1f);
	bool m_Fired = false;
	public override void Release ()
	{
		m_BomberMachine.DOKill ();
		m_Bomb.transform.DOKill ();
		base.Release ();
	}
	public override void Reset ()
	{
		m_BomberMachine.DOKill ();
		m_Bomb.transform.DOKill ();
		base.Reset ();
		m_Bomb.gameObject.SetActive (false);
	}
	public override void Activate ()
	{
		m_Fired = false;
		m_Bomb.transform.parent = transform;
		base.Activate ();
		m_Bomb.transform.parent = transform;
		m_Bomb.gameObject.SetActive (true);
		m_Bomb.isKinematic = true;
		
		m_Bomb.velocity = Vector2.zero;
		m_Bomb.angularVelocity = 0f;
		HitBlastObject[] hitObjects = gameObject.GetComponentsInChildren<HitBlastObject> ();
		for (int i=0,iMax=hitObjects.Length; i<iMax; i++) {
			hitObjects[i].Reset();
		}
		Resetter resetter = m_Bomb.GetComponent<Resetter> ();
		resetter.Resete ();
		m_LeftSpike.SetActive (false);
		m_RightSpike.SetActive (false);
		

	}
	void Update ()
	{
		if (m_Active) 
		{
			float dis = Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			dis = dis > 0f ? dis : -dis;
			// m_Fired limits this to one launch per activation; only Activate clears it.
			if (dis < 12 && !m_Fired) 
			{
				m_Fired = true;
				m_LeftSpike.SetActive (true);
				m_RightSpike.SetActive (true);
				m_Bomb.gameObject.SetActive (true);
				m_Bomb.transform.parent = null;
				m_Bomb.isKinematic = false;
				// The force is upward only and scaled between m_MinForce and m_MaxForce, 100 to
				// 300 by default.
				m_Bomb.AddForce (m_BombForce * Random.Range(m_MinForce, m_MaxForce));
				m_Bomb.AddTorque (Random.Range(m_MinTorque, m_MaxTorque));
				m_BomberMachine.DOMoveY (transform.position.y - 15, 4f).SetEase (Ease.OutExpo);
			}

		}
	}
	

}
