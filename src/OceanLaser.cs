/*
 * Adds nothing; Activate and Release only call LockReleaseObject's versions.
 */
using UnityEngine;

public class OceanLaser : LockReleaseObject
{
	public override void Activate()
	{
		base.Activate();
	}

	public override void Release()
	{
		base.Release();
	}
}
