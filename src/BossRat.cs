/*
 * Rat boss enemy pushed left by a constant force of 5 every physics step unless paused. Pausing
 * makes its rigidbody kinematic so physics stops moving it, and dying simply destroys the object.
 */
using UnityEngine;

public class BossRat: Enemy
{
	#region Fields

	public bool m_Paused = false;
	#endregion Fields

	#region Methods

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 0.2f);
    }

    public override void Die()
	{
		Destroy(this.gameObject);
	}

	public void Pause()
	{
		m_Paused = true;
		m_RigidBody.isKinematic = true;
	}

	public void Unpause()
	{
		m_Paused = false;
		m_RigidBody.isKinematic = false;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();

		if (m_Paused)
		{
			return;
		}

		m_RigidBody.AddForce(-Vector2.right * 5.0f, ForceMode2D.Force);
	}

	public override void Activate()
	{
		base.Activate();
	}
	#endregion Methods
}
