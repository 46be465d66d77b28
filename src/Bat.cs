/*
 * Bat enemy that starts its attack animation when activated and, at each waypoint change, tilts
 * itself to point at a spot beside the player vehicle.
 */
using UnityEngine;

public class Bat : Enemy
{
	#region Fields

	#endregion Fields
	#region Methods

	void FallDown()
	{
        Vector3 dir = Game.Instance.m_PlayerVehicle.transform.position;
        // Aims two units to the right of the player.
        dir.x += 2;
		dir = (dir - transform.position).normalized;

		// The unsigned angle from straight down sets only how far the bat leans.
		float angle = Vector2.Angle(-Vector2.up, dir);

		transform.rotation = Quaternion.Euler(0, 0, -angle);
	}

	public override void Activate()
	{
		base.Activate();

		m_Animator = GetComponentInChildren<Animator>();
		m_Animator.SetBool("attack", true);
	}

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawSphere(transform.position, 1);
    }

    public override void WayPointChangeCallBack(int point)
	{
		FallDown();
	}
    #endregion Methods
}
