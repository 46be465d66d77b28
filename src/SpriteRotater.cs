/*
 * Sets a start rotation and then loops a DOTween rotation to the end angles forever, in local or
 * world space, and can pause, resume and kill this transform's tweens.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteRotater : MonoBehaviour 
{
	public Vector3 m_StartEulerAngle;
	public Vector3 m_EndEulerAngle;
	public float m_Time = 1.0F;
	public Ease m_EaseType = Ease.Linear;

	public LoopType m_LoopType = LoopType.Restart;

	public bool m_isLocal = false;

	void Start () 
	{
		if(m_isLocal)
		{
			transform.localRotation = Quaternion.Euler(m_StartEulerAngle);
			// A loop count of -1 means endless; with Restart the rotation jumps back to the start
			// angles each cycle.
			transform.DOLocalRotate(m_EndEulerAngle,m_Time).SetEase(m_EaseType).SetLoops(-1,m_LoopType);
		}
		else
		{
			transform.rotation = Quaternion.Euler(m_StartEulerAngle);
			transform.DORotate(m_EndEulerAngle,m_Time).SetEase(m_EaseType).SetLoops(-1,m_LoopType);
		}

	}

	public void Pause()
	{
		transform.DOPause();
	}

	public void Unpause()
	{
		transform.DOPlay();
	}

	void AngleChange(Vector3 eulerAngle)
	{
		transform.rotation = Quaternion.Euler(eulerAngle);
	}

	void OnDestroy()
	{
		transform.DOKill();
	}
}
