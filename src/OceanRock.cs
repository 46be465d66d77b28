using UnityEngine;

/// <summary>
/// Adds nothing; Activate and Release only call LockReleaseObject's versions.
/// </summary>
public class OceanRock : LockReleaseObject
{
	

	public override void Release()
	{
		base.Release();
		
	}

	public override void Activate()
	{
		base.Activate();
		
	}
}
