/*
 * Moves this object toward the target plus X and Y offsets each frame. The offsets and the speed
 * can be eased by iTween ValueTo tweens, which report each value through the update methods named
 * in their hashes.
 */
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour
{
	public Transform m_Target;

	public float m_DeltaDistanceX;
	public float m_DeltaDistanceY;

	private Vector3 m_TargetPosition = new Vector3( 0.0f, 0.0f );

	public float m_MoveSpeed = 10.0f;

	void Start()
	{
		m_TargetPosition = transform.position;
	}

	public void LerpDeltaDistanceX( float targetDeltaDistance, float time )
	{
		// Stops every iTween on this object, including running Y-offset and speed tweens. The
		// other Lerp methods stop nothing.
		iTween.Stop( gameObject );

		iTween.ValueTo( gameObject, iTween.Hash( "from", m_DeltaDistanceX, "to", targetDeltaDistance, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "DeltaDistanceUpdateX", "name", "DeltaXChange" ) );
	}

	void DeltaDistanceUpdateX( float deltaDistance )
	{
		m_DeltaDistanceX = deltaDistance;
	}

	public void LerpDeltaDistanceY( float targetDeltaDistance, float time )
	{
		iTween.ValueTo( gameObject, iTween.Hash( "from", m_DeltaDistanceY, "to", targetDeltaDistance, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "DeltaDistanceUpdateY", "name", "DeltaYChange" ) );
	}

	public void SlowStart( float targetSpeed, float time )
	{
		iTween.ValueTo( gameObject, iTween.Hash( "from", m_MoveSpeed, "to", targetSpeed, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "MoveSpeedUpdate", "name", "MoveSpeedUpdate") );
	}

	public void SlowStop( float time )
	{
		iTween.ValueTo( gameObject, iTween.Hash( "from", m_MoveSpeed, "to", 0.0f, "time", time, "easetype", iTween.EaseType.easeInOutQuad, "onupdate", "MoveSpeedUpdate", "name", "MoveSpeedUpdate" ) );
	}

	void MoveSpeedUpdate( float moveSpeed )
	{
		m_MoveSpeed = moveSpeed;
	}

	void DeltaDistanceUpdateY( float deltaDistance )
	{
		m_DeltaDistanceY = deltaDistance;
	}

	void Update()
	{
		m_TargetPosition.x = m_DeltaDistanceX + m_Target.position.x;
		m_TargetPosition.y = m_DeltaDistanceY + m_Target.position.y;

		// The factor is speed times frame time. With the default 10 at 0.016s, it closes 16% of
		// the remaining gap. At speed 0 it stops, and a factor above 1 is clamped, so the object
		// snaps to the target.
		transform.position = Vector3.Lerp( transform.position, m_TargetPosition, m_MoveSpeed * Time.deltaTime );
	}
}
