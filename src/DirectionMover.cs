/*
 * Starts a tween when the object loads that moves it by m_MoveSpeed along a world or local axis
 * over m_Time seconds. The move eases in and out, waits m_Delay before starting, and either yo-yos
 * forever or plays once. The tween is killed when the object is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class DirectionMover : MonoBehaviour
{
	public enum eDirection
	{
		DIRECTION_UP,
		DIRECTION_RIGHT,
		DIRECTION_FORWARD,
	}

	public float m_Delay;
	
	public bool m_isLocal;
	public float m_MoveSpeed = 1;
	public float m_Time=1;
	public bool m_AdjustHeightResolution;
	public eDirection m_Direction;
	public int m_Loops = -1;
	
	void Start() 
	{
		Vector3 direction = Vector3.up;
		if(m_AdjustHeightResolution)
		{
			// At 768 pixels high the factor is 2.5 and at 1536 it is 5, so the travel distance
			// grows with screen height.
			float hScale = Screen.height / 768f * 2.5f;
			m_MoveSpeed *= hScale;
		}
		switch(m_Direction)
		{
			case eDirection.DIRECTION_FORWARD:
				direction = Vector3.forward;
				if(m_isLocal)
				{
					direction = transform.forward;
				}						
			break;
			case eDirection.DIRECTION_RIGHT:
				direction = Vector3.right;
				if(m_isLocal)
				{
					direction = transform.right;
				}	
			break;
			case eDirection.DIRECTION_UP:
				direction= Vector3.up;
				if(m_isLocal)
				{
					direction = transform.up;
				}	
			break;
		}			
		
		// Only -1 repeats, yo-yoing back and forth forever; any other m_Loops value plays a single
		// move with no return.
		if(m_isLocal)
		{
			if(m_Loops == -1)
			{
				transform.DOBlendableLocalMoveBy(direction*m_MoveSpeed,m_Time).SetEase(Ease.InOutQuad).SetLoops(-1,LoopType.Yoyo).SetDelay(m_Delay);
			}
			else
			{
				transform.DOBlendableLocalMoveBy(direction*m_MoveSpeed,m_Time).SetEase(Ease.InOutQuad).SetDelay(m_Delay);
			}
		}
		else
		{
			if(m_Loops == -1)
			{
				transform.DOBlendableMoveBy(direction*m_MoveSpeed,m_Time).SetEase(Ease.InOutQuad).SetLoops(-1,LoopType.Yoyo).SetDelay(m_Delay);
			}
			else
			{
				transform.DOBlendableMoveBy(direction*m_MoveSpeed,m_Time).SetEase(Ease.InOutQuad).SetDelay(m_Delay);
			}
		}
	}
	
	void OnDestroy()
	{
		transform.DOKill();
	}
}
