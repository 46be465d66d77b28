/*
 * Sets the local scale to the start value and tweens it to the end value after a delay. It loops
 * forever unless the loop type is Incremental, in which case it plays once. ScaleMe kills any
 * earlier tween before it starts again.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteScaler : MonoBehaviour 
{
	public Vector3 m_StartScale;
	public Vector3 m_EndScale;
	public float m_Time = 1.0F;
	public Ease m_EaseType = Ease.Linear;

	public LoopType m_LoopType = LoopType.Yoyo;

	public float m_Delay;

	Tweener m_Tweener;

	void Start () 
	{
		ScaleMe();
	}

	public void ScaleMe()
	{
		if(m_Tweener != null)
		{
			m_Tweener.Kill();
			m_Tweener = null;
		}

		transform.localScale = m_StartScale;

		if(m_LoopType == LoopType.Incremental)
		{
			// SetUpdate(true) runs the tween on unscaled time, so it keeps going when
			// Time.timeScale is 0.
			m_Tweener = transform.DOScale(m_EndScale,m_Time).SetDelay(m_Delay).SetEase(m_EaseType).SetUpdate(true);
		}
		else
		{
			m_Tweener = transform.DOScale(m_EndScale,m_Time).SetDelay(m_Delay).SetEase(m_EaseType).SetLoops(-1,m_LoopType).SetUpdate(true);
		}
	}

	void OnDestroy()
	{
		transform.DOKill();

		if(m_Tweener != null)
		{
			m_Tweener.Kill();
			m_Tweener = null;
		}
	}

	void ScaleChange(Vector3 scale)
	{
	}
}
