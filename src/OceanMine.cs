/*
 * While active it bobs m_MoveBy (one unit down by default) over m_Time from its height at
 * activation, yoyo without end. Release and destroy kill the tween, so the mine stops wherever it
 * is.
 */
using UnityEngine;
using DG.Tweening;

public class OceanMine : LockReleaseObject
{
	public float m_MoveBy = -1f;
	public float m_Time = 1f;
	public Ease	m_EaseType = Ease.InOutSine;
 

	public override void Release()
	{
		transform.DOKill(false);

		base.Release();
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
