/*
 * Lifts the blockade's top part on release: after m_Delay seconds it moves to 6 units above this
 * object with a bounce over m_Time. Activation, reset and deactivation kill that tween, stopping a
 * pending or running lift.
 */
using DG.Tweening;
using UnityEngine;

public class TownWoodBlockade : LockReleaseObject
{
	public Transform m_TopPart;

	public float m_MoveTo = 20f;

	public float m_Time = 2f;

	public float m_Delay = 1f;

	public override void Activate()
	{
		base.Activate();
		m_TopPart.DOKill();
	}

	public override void Reset()
	{
		m_TopPart.DOKill();
		base.Reset();
	}

	public override void Deactivate()
	{
		m_TopPart.DOKill();
		base.Deactivate();
	}

	public override void Release()
	{
		base.Release();
		m_TopPart.DOKill();
		m_TopPart.DOMoveY(transform.position.y + 6f, m_Time).SetDelay(m_Delay).SetEase(Ease.OutBounce);
	}
}
