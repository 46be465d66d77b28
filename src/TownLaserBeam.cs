/*
 * Moves a laser machine back and forth along x while active. Activation shows it, resets its local
 * position to the start value and starts an endless linear yoyo; release, deactivation and
 * destruction kill that tween.
 */
using DG.Tweening;
using UnityEngine;

public class TownLaserBeam : LockReleaseObject
{
	public Transform m_LaserMachine;

	public Vector3 m_LaserMachineStartPosition = Vector3.zero;

	public float m_MoveBy = 4f;

	public float m_Time = 2f;

	public override void OnDestroy()
	{
		m_LaserMachine.DOKill();
	}

	public override void Release()
	{
		m_LaserMachine.DOKill();
		base.Release();
	}

	public override void Deactivate()
	{
		m_LaserMachine.DOKill();
		base.Deactivate();
	}

	public override void Activate()
	{
		base.Activate();
		m_LaserMachine.gameObject.SetActive(true);
		m_LaserMachine.DOKill();
		m_LaserMachine.localPosition = m_LaserMachineStartPosition;
		// The target is 10 units right of this object in world space; with this object at x = 50
		// the machine travels between its start and 60, each leg taking m_Time seconds.
		m_LaserMachine.DOMoveX(transform.position.x + 10f, m_Time).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
	}
}
