using UnityEngine;
using DG.Tweening;

/// <summary>
/// SmoothFollow2DInGame
/// =============================================================================
/// This script can be added to a gameobject with a camera.
/// This camera will follow the gameobject marked in the inspector.
/// 
/// The deltaDistanceX and Y can be changed to account for what view you prefer
/// when your character is in the middle of the screen
/// </summary>
public class SmoothFollow2DInGame : MonoBehaviour 
{
	public static SmoothFollow2DInGame Instance = null;

	public Transform m_Target;
	public float m_DeltaDistanceX;
	public float m_DeltaDistanceY;
	public bool m_Paused;

	private float m_StartDeltaDistance;

	void Awake()
	{
		if( Instance == null )
		{
			Instance = this;
		}

		m_StartDeltaDistance = m_DeltaDistanceX;
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void Reset()
	{
		m_DeltaDistanceX = m_StartDeltaDistance;
		m_DeltaDistanceX -= 50.0f;
		SetTargetPosition();
	}

	public void StartIntro()
	{
		DOTween.To( x => m_DeltaDistanceX = x, m_DeltaDistanceX, m_StartDeltaDistance, 6.0f ).SetEase( Ease.OutQuad ).SetId( gameObject );
	}

	public void Pause()
	{
		m_Paused = true;
		DOTween.Pause( gameObject );
	}

	public void Resume()
	{
		m_Paused = false;
		DOTween.Play( gameObject );
	}

	public void SetTargetPosition()
	{
		m_DeltaDistanceY = 5.35f;
		switch( Game.Instance.m_Level )
		{
			case LevelSelect.eLevels.LEVEL_OCEAN:
				m_DeltaDistanceY = 0.0f;
				break;
			case LevelSelect.eLevels.LEVEL_SKY:
				m_DeltaDistanceY = 0.0f;
				break;
		}
		transform.position = GetTargetPosition();
	}

	private Vector3 GetTargetPosition()
	{
		Vector3 newPostion = m_Target.transform.position;
		newPostion.x += m_DeltaDistanceX;
		newPostion.y += m_DeltaDistanceY;
		newPostion.z = 0.0f;
		return newPostion;
	}

	void Update()
	{
		if( m_Paused )
		{
			return;
		}

		Vector3 newPosition = GetTargetPosition();
		
		transform.position = Vector3.Lerp( transform.position, newPosition, 0.96f );
	}
}
