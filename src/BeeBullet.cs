/*
 * Homes an enemy bullet on the player vehicle each frame, at thirty units per second.
 */
using UnityEngine;

public class BeeBullet : EnemyBullet
{
	#region Methods

	public override void Update()
	{

		Vector3 dir = Game.Instance.m_PlayerVehicle.transform.position - transform.position;

		// Unit length keeps speed independent of distance to the player.
		dir.Normalize();

		Vector3 pos = transform.position;

		pos += (dir * 30 * Time.deltaTime);

		transform.position = pos;
	}
	#endregion Methods
}
