/*
 * On release, makes the crate's 2D rigidbody dynamic so physics can move it.
 */
using UnityEngine;

public class TownHangingCrate : LockReleaseObject
{
	public override void Release()
	{
		base.Release();
		GetComponent<Rigidbody2D>().isKinematic = false;
	}
}
