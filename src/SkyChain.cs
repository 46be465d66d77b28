///////////////////////////////////////////////////////
// SkyChain.cs
//
// Avoid the breakers on a chain!
///////////////////////////////////////////////////////

using System;
using UnityEngine;

public class SkyChain : LockReleaseObject
{
	/// <summary>
	/// Refilled from the children on every activation.
	/// </summary>
	private Breaker[] m_Breakers;

	public void PutBreakersInPlace()
	{
		m_Breakers = GetComponentsInChildren<Breaker>();
		for( int i = 0, count = m_Breakers.Length; i < count; ++i )
		{
			Resetter resetter = m_Breakers[ i ].GetComponent<Resetter>();
			resetter.Resete();

			float delay = UnityEngine.Random.Range( 0.2f, 0.3f );
			// MoveFrom starts each breaker 40 local units to the right and slides it back to its
			// place. The random 0.2–0.3s delay staggers their arrival.
			iTween.MoveFrom( m_Breakers[ i ].gameObject, iTween.Hash( "x", 40.0f, "islocal", true, "time", 0.5f, "delay", delay, "easetype", iTween.EaseType.easeOutSine ) );
		}
	}

	public override void Activate()
	{
		base.Activate();	
		iTween.Stop( gameObject );
		PutBreakersInPlace();
		Wobble();
	}

	private void Wobble()
	{
		// Bobs 1 unit down and back each second, ignoring time scale.
		iTween.MoveBy( gameObject, iTween.Hash( "y", -1.0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true, "ignoretimescale", true, "looptype", iTween.LoopType.pingPong ) );
	}
	
	public override void Reset()
	{
		iTween.Stop( gameObject );
		base.Reset();
	}

	public override void Release ()
	{
		base.Release();
	}

	void Update()
	{
		// Drifts right at 6 units per second in Update, whether or not the object is active.
		transform.Translate( 6.0f * Time.deltaTime, 0.0f, 0.0f );
	}
}
