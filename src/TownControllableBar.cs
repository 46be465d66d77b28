/*
 * On release, slides the bar along x by m_MoveBy over m_Time; with -5 it moves 5 units left.
 */
using UnityEngine;

public class TownControllableBar : LockReleaseObject
{
	public float m_MoveBy = -5f;

	public float m_Time = 1f;

	public iTween.EaseType m_EaseType = iTween.EaseType.easeOutBounce;

	public override void Release()
	{
		base.Release();
		iTween.MoveBy(gameObject, iTween.Hash("x", m_MoveBy, "time", m_Time, "easetype", m_EaseType));
	}
}
