/*
 * Uses DOTween to animate a spike trap on release: the trap slides up, the pulley spins, the
 * spikes swing apart and the ropes shrink. Reset, destroy and release each kill running tweens on
 * the trap and all five parts, so old animations stop before anything new starts.
 */
using UnityEngine;
using DG.Tweening;

public class ForestSpikeTrap : LockReleaseObject {

	public SpriteRenderer m_Pulley;
	public GameObject m_Spike1;
	public GameObject m_Spike2;
	public GameObject m_Rope1;
	public GameObject m_Rope2;
	
	public override void Activate()
	{
		base.Activate();
	}

	public override void Reset()
	{
		base.Reset();
		transform.DOKill();
		m_Pulley.transform.DOKill();
		m_Spike1.transform.DOKill();
		m_Spike2.transform.DOKill();
		m_Rope1.transform.DOKill();
		m_Rope2.transform.DOKill();
	}

	public override void OnDestroy()
	{
		transform.DOKill();
		m_Pulley.transform.DOKill();
		m_Spike1.transform.DOKill();
		m_Spike2.transform.DOKill();
		m_Rope1.transform.DOKill();
		m_Rope2.transform.DOKill();
	}

	public override void Release()
	{
		base.Release();

		transform.DOKill();
		m_Pulley.transform.DOKill();
		m_Spike1.transform.DOKill();
		m_Spike2.transform.DOKill();
		m_Rope1.transform.DOKill();
		m_Rope2.transform.DOKill();

		Vector3 moveVec = new Vector3();
		moveVec.y = 5.5f;
		// Blendable move adds 5.5 units to the current local y instead of moving to a fixed point.
		transform.DOBlendableLocalMoveBy (moveVec, 0.6f).SetEase (Ease.OutQuint);

		moveVec.y = 0f;
		moveVec.z = 360;
		m_Pulley.transform.DOBlendableRotateBy (moveVec, 0.6f, RotateMode.Fast).SetEase (Ease.Linear);

		// The vector is reused, so the spikes turn to absolute z angles of -40 and 40, mirroring
		// each other.
		moveVec.z = -40;
		m_Spike1.transform.DORotate (moveVec, 1f, RotateMode.Fast).SetEase (Ease.OutElastic);
		moveVec.z = 40;
		m_Spike2.transform.DORotate (moveVec, 1f, RotateMode.Fast).SetEase (Ease.OutElastic);

		m_Rope1.transform.DOScaleY (0.3f, 1f).SetEase (Ease.OutElastic);
		m_Rope2.transform.DOScaleY (0.3f, 1f).SetEase (Ease.OutElastic);
	}
}
