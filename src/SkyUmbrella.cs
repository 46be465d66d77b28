///////////////////////////////////////////////////////
// SkyUmbrella.cs
//
// Aims at the player and throws an umbrella
///////////////////////////////////////////////////////

using UnityEngine;
using DG.Tweening;

public class SkyUmbrella : LockReleaseObject
{
	public TinyMonkeyBullet m_Umbrella;
	private bool m_Shot;

	/// <summary>
	/// Umbrella's spawn offset, 1.64 units along local -x from the thrower.
	/// </summary>
	private Vector3 m_UmbrellaLocalPosition = new Vector3( -1.64f, 0.0f, 0.0f );

	public override void Activate()
	{
		base.Activate();

		m_Shot = false;

		transform.DOKill();
		// Backs 2 units left and fires after 0.5s. It then slides 15 right of the start and, at
		// 1.6s, rises 30 units out of view.
		transform.DOMoveX( transform.position.x - 2.0f, 0.5f ).SetEase( Ease.OutExpo ).OnComplete( () => Fire() );
		transform.DOMoveX( transform.position.x + 15.0f, 1.0f ).SetEase( Ease.Linear ).SetDelay( 0.55f );
		transform.DOMoveY( transform.position.y + 30.0f, 0.3f ).SetEase( Ease.InExpo ).SetDelay( 1.6f );

		m_Umbrella.Respawn();
		// Held kinematic so it stays in hand until Fire.
		m_Umbrella.m_RigidBody.isKinematic = true;
		m_Umbrella.transform.localPosition = m_UmbrellaLocalPosition;
		m_Umbrella.transform.localRotation = Quaternion.identity;
	}
	
	public override void Reset()
	{	
		iTween.Stop( m_Umbrella.gameObject );
		iTween.Stop( gameObject );
		transform.DOKill();
		base.Reset();
	}

	private void Fire()
	{
		m_Shot = true;
		SoundManager.Instance.PlayClip( m_FireSound );
		// Throws along -right, the axis SetAngle turns toward the player.
		m_Umbrella.Fire( -transform.right );
	}

	public override void Release ()
	{
		base.Release();
		iTween.Stop( m_Umbrella.gameObject );
		iTween.Stop( gameObject );
		transform.DOKill();
	}

	private void SetAngle()
	{
		Vector3 delta = ( transform.position - Game.Instance.m_PlayerVehicle.transform.position );
		delta = delta.normalized;
		float angle = Vector3.Angle( delta, transform.right );
		// delta points from the player to the thrower. The cross product's z gives the signed
		// angle that turns right toward delta, which leaves -right aimed at the player.
		angle *= -Mathf.Sign( Vector3.Cross( delta, transform.right ).z );
		// Turn rate is proportional to the error. For example, 30 degrees off with a 0.02s step
		// rotates by 3 degrees.
		transform.Rotate( 0.0f, 0.0f, angle * 5.0f * Time.fixedDeltaTime );
	}
	
	void FixedUpdate()
	{
		if( m_Active )
		{
			// Aiming freezes once the umbrella is thrown.
			if( m_Shot )
			{
				return;
			}
			SetAngle();
		}	
	}
}
