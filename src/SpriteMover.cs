/*
 * Tweens this object's local x from its start to m_DestinationX at m_MoveSpeed with DOTween, and
 * can restart from the start position when the tween completes. Callers can pause or resume the
 * tween, or ramp its time scale to 0 or 1 with iTween.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteMover : MonoBehaviour 
{
	public float m_MoveSpeed = 1f;

	float m_StartSpeed;

	float m_Time;

	public bool m_Loop = false;

	public float m_StartPositionOverrideX = 0;
	Vector3 m_StartPosition = Vector3.zero;

	public float m_DestinationX = 5.0F;

	public Tweener m_Tweener;

	public bool m_StartOnStart = true;
	// Use this for initialization
	void Awake () 
	{
		m_StartSpeed = m_MoveSpeed;
		m_StartPosition = transform.localPosition;
		// The absolute value is taken, so a negative override also works; zero keeps the current
		// local x as the start.
		m_StartPositionOverrideX = m_StartPositionOverrideX > 0 ? m_StartPositionOverrideX : -m_StartPositionOverrideX;
		if(m_StartPositionOverrideX > 0)
		{
			m_StartPosition.x = m_StartPositionOverrideX;
		}
		Move();
	}

	void CalculateTime()
	{

		float distance = Mathf.Abs(transform.localPosition.x - m_DestinationX);
		// Duration is distance divided by speed, so moving from x 0 to 5 at speed 2 takes 2.5
		// seconds; a new speed from SpeedMultiplier only applies on the next Move.
		m_Time = distance / m_MoveSpeed;

	}

	public void SpeedMultiplier(float mul)
	{
		m_MoveSpeed = m_StartSpeed * mul;
	}

	void MoveComplete()
	{
		if(m_Loop)
		{
			transform.localPosition = m_StartPosition;
			Move();
		}
	}

	void Move()
	{
		CalculateTime();
		m_Tweener = transform.DOLocalMoveX(m_DestinationX,m_Time).SetEase(Ease.Linear).OnComplete(MoveComplete);
	}

	public void Pause()
	{
		transform.DOPause();
	}

	public void Resume()
	{
		transform.DOPlay();
	}


	public void SlowAll()
	{
		iTween.Stop (gameObject);
		// With ignoretimescale, this 1.5 second ramp keeps running even when Time.timeScale is 0.
		iTween.ValueTo(gameObject, iTween.Hash("from", m_Tweener.timeScale,"to",0f,"time", 1.5f, "easetype",
			iTween.EaseType.easeInOutQuad, "onupdate", "TimeScaleUpdate", "onupdatetarget", gameObject, "ignoretimescale",true));
	}

	public void FastAll()
	{
		iTween.Stop (gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("from", m_Tweener.timeScale,"to",1f,"time", 1.5f, "easetype",
			iTween.EaseType.easeInOutQuad, "onupdate", "TimeScaleUpdate", "onupdatetarget", gameObject, "ignoretimescale",true));
	}

	public void TimeScaleUpdate(float timeScale)
	{
		if(m_Tweener != null)
		{
			m_Tweener.timeScale = timeScale;
		}
	}
}
