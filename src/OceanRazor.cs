/*
 * Activate turns on the anchor collider and blade hinge, zeroes the hanger's motion and spins the
 * blade with torque 200. Release disables the hinge and anchor collider and gives the hanger a
 * downward impulse of 10 from rest, so it drops.
 */
using UnityEngine;

public class OceanRazor : LockReleaseObject
{
	public Rigidbody2D m_Hanger;
	public Rigidbody2D m_Blade;
	public HingeJoint2D m_BladeJoint;
	public Collider2D m_AnchorCollider;
	

	public override void Release()
	{
		base.Release();

		m_BladeJoint.enabled = false;
		m_Hanger.velocity = Vector2.zero;
		m_Hanger.angularVelocity = 0f;
		m_Hanger.AddForce(-Vector2.up * 10f, ForceMode2D.Impulse);
		m_AnchorCollider.enabled = false;
	}

	public override void Activate()
	{
		base.Activate();

		m_AnchorCollider.enabled = true;
		m_BladeJoint.enabled = true;
		m_Hanger.velocity = Vector2.zero;
		m_Hanger.angularVelocity = 0f;
		m_Blade.AddTorque(200);
	}
}
