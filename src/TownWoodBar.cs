/*
 * On release, disables the hinge joint so the bar is no longer held by it.
 */
using UnityEngine;

public class TownWoodBar : LockReleaseObject
{
	public HingeJoint2D m_HingeJoint;

	public override void Release()
	{
		m_HingeJoint.enabled = false;
	}
}
