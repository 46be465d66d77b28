/*
 * Enemy that, once activated, bounces its bottom piece and a ball up and down forever with DOTween
 * and plays a bounce sound each second. Activate kills any running tweens, hides the ball and
 * schedules BounceAndFire for 0.2 s later. Release, Reset and OnDestroy kill the tweens and cancel
 * the pending invokes.
 */
using UnityEngine;
using DG.Tweening;

public class CityBouncer : LockReleaseObject
{
	public GameObject	m_BounceBottom;
	public Breaker		m_BounceBall;
	public Transform	m_BounceBallSpawnPosition;
	/// <summary>
	/// Shared offset whose y is overwritten before each tween; x and z stay zero.
	/// </summary>
	private Vector3		m_HeightMove	=	new Vector3();

	public override void OnDestroy()
	{
		m_BounceBottom.transform.DOKill();
		m_BounceBall.transform.DOKill();
		CancelInvoke("BounceSound");
	}

	public override void Activate()
	{
		base.Activate();

		m_BounceBottom.transform.DOKill();
		m_BounceBall.transform.DOKill();
		m_BounceBall.gameObject.SetActive(false);
		CancelInvoke("BounceSound");

		CancelInvoke("BounceAndFire");
		Invoke("BounceAndFire", 0.2f);
	}

	void BounceAndFire()
	{
		m_HeightMove.y	=	-1f;
		m_BounceBottom.transform.DOKill();
		// With -1 loops and Yoyo, the piece moves down 1 unit over 0.5 s and back, repeating until
		// DOKill.
		m_BounceBottom.transform.DOBlendableLocalMoveBy(m_HeightMove, 0.5f).SetEase(Ease.InQuad).SetLoops(-1, LoopType.Yoyo);

		m_BounceBall.Reset();
		m_BounceBall.gameObject.SetActive(true);
		m_BounceBall.transform.parent		=	this.transform;
		m_BounceBall.transform.localPosition	=	m_BounceBallSpawnPosition.localPosition;
		// The ball travels 2.2 units, farther than the bottom's 1, in the same 0.5 s.
		m_HeightMove.y	=	-2.2f;
		m_BounceBall.transform.DOBlendableLocalMoveBy(m_HeightMove, 0.5f).SetEase(Ease.InQuad).SetLoops(-1, LoopType.Yoyo);
		CancelInvoke("BounceSound");
		// The first sound plays at 0.5 s, when both downward strokes end. It then repeats every 1
		// s, matching one full down-and-up cycle.
		InvokeRepeating("BounceSound", 0.5f, 1f);
	}

	public void BounceSound()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_BALLOON_BOUNCE);
	}

	public override void Release()
	{
		CancelInvoke("BounceSound");
		CancelInvoke("BounceAndFire");
		m_BounceBottom.transform.DOKill();
		m_BounceBall.transform.DOKill();
		base.Release();
	}

	public override void Reset()
	{
		CancelInvoke("BounceSound");
		CancelInvoke("BounceAndFire");
		m_BounceBottom.transform.DOKill();
		m_BounceBall.transform.DOKill();
		base.Reset();
	}
}
