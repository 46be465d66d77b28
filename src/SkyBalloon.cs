///////////////////////////////////////////////////////
// SkyBalloon.cs
//
// Avoid the floating balloon grabbers
///////////////////////////////////////////////////////

using UnityEngine;

public class SkyBalloon : LockReleaseObject
{
	public GameObject m_Fort;
	public GameObject m_Balloon;

	public override void Activate()
	{
		base.Activate();
		// Re-enables the collider that Release turned off.
		GetComponent<Collider2D>().enabled = true;

		// A kinematic fort is moved by the tweens alone, not by physics.
		m_Fort.GetComponent<Rigidbody2D>().isKinematic = true;
		m_Balloon.SetActive( true );

		iTween.Stop( gameObject );
		iTween.Stop( m_Fort.gameObject );
		iTween.Stop( m_Balloon.gameObject );

		// The whole object drifts 3 units left once. The fort (1.2) and balloon (0.8) bob in
		// separate ping-pong loops that ignore time scale.
		iTween.MoveBy( gameObject, iTween.Hash( "x", -3.0f, "time", 2.0f, "easetype", iTween.EaseType.linear, "islocal", true ) );
		iTween.MoveBy( m_Fort.gameObject, iTween.Hash( "y", -1.2f, "time", 0.8f, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true, "ignoretimescale", true, "looptype", iTween.LoopType.pingPong ) );
		iTween.MoveBy( m_Balloon.gameObject, iTween.Hash( "y", -0.8f, "time", 0.8f, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true, "ignoretimescale", true, "looptype", iTween.LoopType.pingPong ) );
	}
	
	/// <summary>
	/// Stops only the two bobbing loops, not the drift on the root object.
	/// </summary>
	public override void Reset()
	{
		iTween.Stop( m_Fort.gameObject );
		iTween.Stop( m_Balloon.gameObject );
		base.Reset();
	}

	void FixedUpdate()
	{

	}

	public override void Release ()
	{
		base.Release();
		GetComponent<Collider2D>().enabled = false;
		
		iTween.Stop( gameObject );
		iTween.Stop( m_Fort.gameObject );
		iTween.Stop( m_Balloon.gameObject );

		m_Balloon.SetActive( false );

		// The fort becomes dynamic and gets a downward impulse of 20, so it falls once the balloon
		// is hidden.
		m_Fort.GetComponent<Rigidbody2D>().isKinematic = false;
		m_Fort.GetComponent<Rigidbody2D>().AddForce( Vector2.up * -20.0f, ForceMode2D.Impulse );
	}
}
