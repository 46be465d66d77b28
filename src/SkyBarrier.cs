///////////////////////////////////////////////////////
// SkyBarrier.cs
//
// Avoid the bullet on a stick
///////////////////////////////////////////////////////

using UnityEngine;
using DG.Tweening;

public class SkyBarrier : LockReleaseObject
{
	public Transform m_BarrierParent;
	public EnemyBullet[] m_BarrierPieces;
	
	private bool m_Moving;
	private float m_Timer;
	/// <summary>
	/// Captured while the barrier parent is still a child of this object. Later activations restore
	/// it after the parent was moved under DynamicLoader.
	/// </summary>
	private Vector3 m_BarrierParentLocalPosition;

	public override void Activate()
	{
		base.Activate();

		m_Timer = 0.0f;

		if( m_BarrierParent.parent == transform )
		{
			m_BarrierParentLocalPosition = m_BarrierParent.localPosition;
		}
		m_BarrierParent.parent = transform;
		m_BarrierParent.localPosition = m_BarrierParentLocalPosition;

		// Each piece is re-enabled, put back under the barrier parent, respawned and reset by its
		// Resetter.
		for( int i = 0, count = m_BarrierPieces.Length; i < count; ++i )
		{
			m_BarrierPieces[ i ].gameObject.SetActive( true );
			m_BarrierPieces[ i ].transform.parent = m_BarrierParent;
			m_BarrierPieces[ i ].Respawn();

			Resetter resetter = m_BarrierPieces[ i ].GetComponent<Resetter>();
			resetter.Resete();
		}

		m_Moving = false;
		
		iTween.Stop( gameObject );
	}

	private void MoveUp()
	{
		// Rises 25 units over 3s. iTween then calls Release on this object by name.
		iTween.MoveBy( gameObject, iTween.Hash( "y", 25.0f, "time", 3.0f, "easetype", iTween.EaseType.easeOutExpo, "islocal", true, "ignoretimescale", true, "oncomplete", "Release" ) );
	}
	
	public override void Reset()
	{
		iTween.Stop( gameObject );
		base.Reset();
	}

	public override void Release ()
	{
		iTween.Stop( gameObject );
		base.Release();
	}

	void FixedUpdate()
	{
		if( m_Active )
		{
			if( !m_Moving )
			{
				float delta = Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
				delta = ( delta > 0.0f ) ? delta : -delta;
				// Fires once, when the player comes within 15 units horizontally; m_Moving blocks
				// it from firing again.
				if( delta < 15.0f )
				{
					Game.Instance.MakeMeNonMovable( transform );
					m_Moving = true;
					MoveUp();
					m_Timer = 0.0f;
				}
			}
			else
			{
				m_Timer += Time.fixedDeltaTime;
				// After 0.5s of rising, the barrier parent is detached to DynamicLoader, so the
				// pieces stop following the rise and stay behind.
				if( m_Timer > 0.5f )
				{
					m_BarrierParent.transform.parent = DynamicLoader.Instance.transform;
				}
			}
		}	
	}
}
