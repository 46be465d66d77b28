/*
 * Spins a child object and sways this object back and forth endlessly while active, starting as
 * soon as the scene starts. Release and deactivation kill both tweens so the objects stop where
 * they are.
 */
using DG.Tweening;
using UnityEngine;

public class TownDynamiteSpike : LockReleaseObject
{
	public Transform m_Object;

	public float m_RotateTime;

	public float m_MoveTime;

	public Vector3 m_MoveDistance = Vector3.zero;

	private Vector3 m_EndRotation = new Vector3(0f, 0f, 360f);

	public override void Release()
	{
		m_Object.DOKill();
		transform.DOKill();
		base.Release();
	}

	public override void Deactivate()
	{
		m_Object.DOKill();
		transform.DOKill();
		base.Deactivate();
	}

	public override void Activate()
	{
		base.Activate();
		m_Object.DOKill();
		transform.DOKill();
		// Resetting rotation makes every activation start the spin from zero rather than the last
		// angle.
		m_Object.localRotation = Quaternion.identity;
		// Incremental loops add another 360 degrees each cycle, so the spin continues instead of
		// snapping back.
		m_Object.DORotate(m_EndRotation, m_RotateTime, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Incremental).SetEase(Ease.InOutQuad);
		transform.DOBlendableMoveBy(m_MoveDistance, m_MoveTime).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
	}

	private void Start()
	{
		Activate();
	}
}
