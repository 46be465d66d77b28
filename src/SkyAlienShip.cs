///////////////////////////////////////////////////////
// SkyAlienShip.cs
//
// Drops down near the player and fires SkyAlienCabins
///////////////////////////////////////////////////////

using UnityEngine;
using DG.Tweening;

/// <summary>
/// Runs a small state machine on m_CurrentState: it waits for the player, drops into place, opens
/// the beam, launches two cabins and then rises and flies off to the left.
/// </summary>
public class SkyAlienShip : LockReleaseObject
{
	public GameObject m_Door;
	public SkyAlienCabin m_AlienCabin;
	public GameObject m_LightBeam;

	private Vector3 m_AlienCabinSpawnScale = new Vector3( 1.0f, 1.0f, 1.0f );

	private float m_Timer;
	/// <summary>
	/// 0 waits for the player, 1 opens the beam and fires, 2 pauses before leaving. State 3 has no
	/// case in FixedUpdate, so the ship stops acting until the next Activate.
	/// </summary>
	private int m_CurrentState;

	public override void Activate()
	{
		base.Activate();

		m_Timer = 0.0f;

		// Stops tweens left over from an earlier run, including the endless Wobble loop.
		transform.DOKill();

		m_CurrentState = 0;
		ChangeState();
	}

	private void Wobble()
	{
		Game.Instance.MakeMeNonMovable( transform );
		// With loops set to -1 and Yoyo, the ship bobs 2 units up and back down until the tween is
		// killed.
		transform.DOMoveY( transform.position.y + 2.0f, 1.0f ).SetEase( Ease.InOutQuad ).SetLoops( -1, LoopType.Yoyo );
	}

	private void ChangeState()
	{
		switch( m_CurrentState )
		{
		case 0:
			m_Door.SetActive( true );
			m_LightBeam.SetActive( false );
			break;
		case 1:
			break;
		case 2:
			m_Door.SetActive( true );
			m_LightBeam.SetActive( false );
			transform.DOMoveY( transform.position.y + 4.0f, 0.4f ).SetEase( Ease.InBack );
			break;
		}

		// Each state measures its thresholds from its own start, because the timer is cleared on
		// every change.
		m_Timer = 0.0f;
	}

	public override void Reset()
	{
		base.Reset();
	}

	public override void Release ()
	{
		base.Release();
	}

	void FixedUpdate()
	{
		if( m_Active )
		{
			m_Timer += Time.fixedDeltaTime;
			switch( m_CurrentState )
			{
			case 0:
				float delta = Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
				delta = ( delta > 0.0f ) ? delta : -delta;
				if( delta < 19.0f )
				{
					// The ship drops to world y 6.4, and Wobble starts only once it arrives. The
					// state advances at once, so this branch runs a single time.
					transform.DOMoveY( 6.4f, 0.4f ).SetEase( Ease.OutBack ).OnComplete( () => Wobble() );
					m_CurrentState++;
					ChangeState();
				}
				break;
			
			case 1:
				if( m_Timer > 0.8f )
				{
					m_Door.SetActive( false );
					m_LightBeam.SetActive( true );
				}
				
				if( m_Timer > 1.2f )
				{
					for( int i = 0; i < 2; ++i )
					{
						SkyAlienCabin cabin = Instantiate( m_AlienCabin );	
						cabin.transform.parent = transform;
						cabin.transform.localPosition = Vector3.zero;
						cabin.transform.localScale = m_AlienCabinSpawnScale;		
						cabin.Respawn();
						
						Game.Instance.MakeMeNonMovable( cabin.transform );
						cabin.transform.DOKill( false );
						// For i = 0 the duration is 0, so the cabin snaps to 4 units below the
						// ship. For i = 1 it slides to 9 below over 0.5s.
						cabin.transform.DOMoveY( transform.position.y - 4.0f - ( i * 5.0f ), 0.5f * i ).SetEase( Ease.InOutQuad );
						SoundManager.Instance.PlayClip( m_FireSound );
					}

					++m_CurrentState;
					ChangeState();
				}
				break;

			case 2:
				if( m_Timer > 1.0f )
				{
					// Kills the wobble so the exit tween to x = -80 is the only one moving the
					// ship.
					transform.DOKill( false );
					transform.DOMoveX( -80.0f, 2.0f ).SetEase( Ease.InBack );
					++m_CurrentState;
					ChangeState();
				}
				break;
			}
		}	
	}
}
