/*
 * On release, eases the platform to local height m_MoveTo over m_Time; this is an absolute target,
 * not an offset.
 */
using UnityEngine;

public class TownWoodPlatform : LockReleaseObject
{
	public iTween.EaseType m_EaseType;

	public float m_MoveTo = -5f;

	public float m_Time = 1f;

	public override void Release()
	{
		base.Release();
		iTween.MoveTo(gameObject, iTween.Hash("y", m_MoveTo, "time", m_Time, "easetype", m_EaseType, "islocal", true));
	}
}
