/*
 * Activation bobs the top part down one unit and back every 0.5 s with DOTween. It also runs an
 * endless iTween value from 0 to 1 and back that calls Flamer on every update. Release and
 * OnDestroy stop both tweens.
 */
using UnityEngine;
using DG.Tweening;

public class OceanFireMachine : LockReleaseObject
{
	public ParticleSystem m_Flame;
	public GameObject m_TopPart;
	bool m_Flamed = false;

	Vector3	m_TopPartMoveBy = new Vector3(0, -1, 0);

	public override void Release()
	{
		iTween.Stop(gameObject);
		m_TopPart.transform.DOKill();

		base.Release();
		
	}

	public override void Activate()
	{
		base.Activate();

		m_Flamed = false;

		m_TopPart.transform.DOKill();
		m_TopPart.transform.DOBlendableLocalMoveBy(m_TopPartMoveBy, 0.5f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);

		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject,
			iTween.Hash("from", 0f,
				"to", 1f,
				"time", 0.5f,

				"easetype", iTween.EaseType.easeInOutSine,
				"looptype", iTween.LoopType.pingPong,

				"islocal", true,

				"onupdate", "Flamer"));
	}

	void Flamer(float val)
	{
		// m_Flamed makes the flame fire once per cycle: the first update below 0.1 plays it, and
		// the value must pass 0.9 before it can fire again.
		if(val < 0.1f && !m_Flamed) {
			m_Flame.Play();
			m_Flamed = true;
		}

		if(val > 0.9f) {
			m_Flamed = false;
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_TopPart.transform.DOKill(false);
		iTween.Stop(gameObject);
	}
}
