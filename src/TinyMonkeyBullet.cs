/*
 * A bullet moved by physics: Fire gives its body one impulse instead of setting the base
 * direction, so the base Update leaves it still, and Respawn stops the body.
 */
using UnityEngine;

public class TinyMonkeyBullet : EnemyBullet
{
	public Rigidbody2D m_RigidBody;
	public float m_ImpulseForce = 10f;

	public override void Respawn()
	{
		base.Respawn();
		ClearForce();
	}

	public override void Fire(Vector3 dir)
	{
		// Looked up on first use, since both Fire and ClearForce need the body.
		if (m_RigidBody == null)
		{
			m_RigidBody = GetComponent<Rigidbody2D>();
		}
		m_RigidBody.isKinematic = false;
		m_RigidBody.AddForce(dir.normalized * m_ImpulseForce, ForceMode2D.Impulse);
	}

	public void ClearForce()
	{
		if (m_RigidBody == null)
		{
			m_RigidBody = GetComponent<Rigidbody2D>();
		}
		m_RigidBody.velocity = Vector2.zero;
		m_RigidBody.angularVelocity = 0f;
	}
}
