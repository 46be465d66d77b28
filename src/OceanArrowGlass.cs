/*
 * On activation it bobs vertically forever, with a random amplitude and period. The tween is
 * killed on reset, release and destroy.
 */
using UnityEngine;
using DG.Tweening;

public class OceanArrowGlass : LockReleaseObject
{
	public float m_Time = 2f;
	public float m_MoveBy = 2f;
	public Ease	m_EaseType = Ease.InOutSine;
	

	public override void Activate()
	{
		base.Activate();

		// These random values overwrite the inspector values on every activation: offset -5 to 5,
		// half-cycle 0.5 to 1 s.
		m_MoveBy = UnityEngine.Random.Range(-5f, 5f);
		m_Time = UnityEngine.Random.Range(0.5f, 1f);

		// Killing first stops repeat activations from stacking yoyo tweens.
		transform.DOKill(false);
		transform.DOMoveY(transform.position.y + m_MoveBy, m_Time).SetEase(m_EaseType).SetLoops(-1, LoopType.Yoyo);		
	}

	public override void Reset()
	{
		transform.DOKill(false);

		base.Reset();
	}

	public override void Release()
	{
		transform.DOKill(false);

		base.Release();
	}

	public override void OnDestroy()
	{
		transform.DOKill(false);
	}
}
