/*
 * Trap whose holder drops once the player's vehicle comes within 20 units on x. After the drop,
 * two wooden bodies are made dynamic and knocked apart. Activate re-arms the drop, and Release and
 * Deactivate kill any running holder tween before the base logic runs.
 */
using UnityEngine;
using DG.Tweening;
public class TownBlader : LockReleaseObject
{
	public Transform m_Holder;
	public Rigidbody2D m_Wood1;

	public Rigidbody2D m_Wood2;
	float m_HolderMoveTime=1f;
	float m_HolderMoveDelay=1f;
	bool m_HolderMoved = false;
	public float m_HolderMoveBy = -3f;
	Vector2 m_Force = new Vector2(0, -0.5f);
	public override void Release ()
	{
		m_Holder.DOKill ();
		base.Release ();
	}
	public override void Activate ()
	{
		base.Activate ();
		m_HolderMoved = false;
	}
	void HolderMoveComplete()
	{
		m_Wood1.isKinematic = false;
		m_Wood2.isKinematic = false;
		m_Force.x = -0.5f;
		// The first wood gets an impulse of (-10, -10) and the second (10, -10), each with
		// opposite torque, so the pieces fly apart as they fall.
		m_Wood1.AddForce((m_Force)*20f, ForceMode2D.Impulse);
		m_Wood1.AddTorque(-50f);
		m_Force.x = 0.5f;
		m_Wood2.AddForce((m_Force)*20f, ForceMode2D.Impulse);
		m_Wood2.AddTorque(50f);
	}
	public override void Deactivate ()
	{
		m_Holder.DOKill ();
		base.Deactivate ();
	}
	void FixedUpdate ()
	{
		if (m_Active) 
		{
			if(m_HolderMoved == true)
			{
				return;
			}
			float dis =Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			dis = dis > 0f ? dis : -dis;
			if (dis < 20) 
			{
				m_HolderMoveTime = 0.5f;
				m_HolderMoveDelay = 0.82f;
				m_Holder
					.DOMoveY (transform.position.y+m_HolderMoveBy, m_HolderMoveTime)
						.OnComplete(HolderMoveComplete)
						.SetDelay (m_HolderMoveDelay)
						.SetEase (Ease.InBack);
				m_HolderMoved = true;
			}
		}
	}
}
