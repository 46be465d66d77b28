/*
 * While active it moves m_MoveBy (5 down by default) over m_Time and back, forever. Release
 * replaces this with a single one-way move of the same offset from wherever the spike is at that
 * moment.
 */
using UnityEngine;
using DG.Tweening;

public class OceanSpike : LockReleaseObject
{
	public float m_MoveBy = -5f;
	public float m_Time = 2f;
	public Ease	m_EaseType = Ease.InOutExpo;
	

	public override void Release()
	{
		base.Release();
		
		transform.DOKill(false);
		transform.DOMoveY(transform.position.y + m_MoveBy, m_Time).SetEase(m_EaseType);
	}

	public override void Activate()
	{
		base.Activate();

		transform.DOKill(false);
		transform.DOMoveY(transform.position.y + m_MoveBy, m_Time).SetEase(m_EaseType).SetLoops(-1, LoopType.Yoyo);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		transform.DOKill(false);
	}
}
