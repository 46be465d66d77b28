/*
 * Homing enemy bullet: every frame it turns its local left axis toward the player vehicle, then
 * moves along that axis at m_MaxVelocity units per second.
 */
using UnityEngine;

public class BabyPirana : EnemyBullet
{
	public float m_MaxVelocity = 10;

	public override void InitBullet()
	{
		base.InitBullet();
	}

	public override void Respawn()
	{
		base.Respawn();
	}

	public override void Destroy()
	{
		base.Destroy();
	}

	private void RotatetoFacePlayer()
	{
		Vector3 objToplayer = (Game.Instance.m_PlayerVehicle.transform.position - transform.position).normalized;


		float angle = Vector2.Angle(-transform.right, objToplayer);
		// Vector2.Angle is unsigned, so the z sign of the cross product picks which way to turn;
		// three times the remaining angle per second makes the turn ease in.
		float crossProduct = Vector3.Cross(-transform.right, objToplayer).z;

		transform.Rotate(0, 0, angle * Mathf.Sign(crossProduct) * 3 * Time.deltaTime);
	}

	public override void Update()
	{
		RotatetoFacePlayer();

		Vector3 pos = transform.position;

		pos += transform.right * -m_MaxVelocity * Time.deltaTime;

		transform.position = pos;
	}
	
}
