/*
 * Bobs this object up and down endlessly while active and, on release, replaces that with one fast
 * upward bounce of m_ReleaseDistance. Each state change kills running tweens first so moves never
 * overlap.
 */
using DG.Tweening;
using UnityEngine;

public class TownSpikeBanger : LockReleaseObject
{
	public Ease m_MoveEase = Ease.InOutSine;

	public float m_MoveDistance = 4f;

	public float m_MoveTime = 0.8f;

	public Ease m_ReleaseEase = Ease.OutBounce;

	public float m_ReleaseDistance = 8f;

	public float m_ReleaseTime = 0.2f;

	public override void Activate()
	{
		base.Activate();
		transform.DOKill();
		// With the defaults, from y = 0 it swings to 4 and back, each leg taking 0.8 s.
		transform.DOMoveY(transform.position.y + m_MoveDistance, m_MoveTime).SetEase(m_MoveEase).SetLoops(-1, LoopType.Yoyo);
	}

	public override void Release()
	{
		transform.DOKill();
		// Measured from wherever the bob left the object, so the final height varies with release
		// timing.
		transform.DOMoveY(transform.position.y + m_ReleaseDistance, m_ReleaseTime).SetEase(m_ReleaseEase);
		base.Release();
	}

	public override void OnDestroy()
	{
		transform.DOKill();
	}

	public override void Deactivate()
	{
		transform.DOKill();
		base.Deactivate();
	}
}
