/*
 * Only forwards Release and Activate to LockReleaseObject; the cover fields are not read here.
 */
using UnityEngine;

public class OceanEnclose : LockReleaseObject
{
	public GameObject  m_TopCover;
	public GameObject m_BottomCover;


	public override void Release()
	{
		base.Release();
		
	}

	public override void Activate()
	{
		base.Activate();
		
	}
}
