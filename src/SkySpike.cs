///////////////////////////////////////////////////////
// SkySpike.cs
//
// Spikes that drop when you are close
///////////////////////////////////////////////////////

using UnityEngine;
using DG.Tweening;

public class SkySpike : LockReleaseObject
{
	/// <summary>
	/// Makes sure the drop happens at most once per activation.
	/// </summary>
	private bool m_Shot;
	public GameObject m_Spike;

	public override void Activate()
	{
		base.Activate();

		Wobble();

		m_Shot = false;
		m_Spike.gameObject.SetActive( true );
		// Puts the spike back under this object after it may have fallen away.
		m_Spike.transform.parent = transform;

		Resetter resetter = m_Spike.GetComponent<Resetter>();
		resetter.Resete();

		// Slides 20 units left over 5s while Wobble bobs it 0.2 up and back every 0.4s.
		transform.DOMoveX( transform.position.x - 20.0f, 5.0f ).SetEase( Ease.InQuad );
	}

	private void Wobble()
	{
		transform.DOMoveY( transform.position.y + 0.2f, 0.4f ).SetEase( Ease.InQuad ).SetLoops( -1, LoopType.Yoyo );
	}
	
	public override void Reset()
	{
		transform.DOKill();
		base.Reset();
	}

	public override void Release ()
	{
		transform.DOKill();
		base.Release();
	}

	void FixedUpdate()
	{
		if( m_Active )
		{
			float delta = Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			delta = ( delta > 0.0f ) ? delta : -delta;
			// Within 3 units horizontally, the spike turns dynamic and gets a downward impulse of
			// 15.
			if( delta < 3.0f && !m_Shot )
			{
				m_Shot = true;
				m_Spike.GetComponent<Rigidbody2D>().isKinematic = false;
				m_Spike.GetComponent<Rigidbody2D>().AddForce( Vector2.up * -15.0f, ForceMode2D.Impulse );
			}
		}
	}
}
