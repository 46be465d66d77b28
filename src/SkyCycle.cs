///////////////////////////////////////////////////////
// SkyCycle.cs
//
// Avoid the incoming spikes from the Cycle Boss!
///////////////////////////////////////////////////////

using UnityEngine;
using DG.Tweening;

public class SkyCycle : LockReleaseObject
{
	public EnemyBullet[] m_Spikes;
	/// <summary>
	/// Fire and the smoke methods index elements 0 and 1 here and in m_Spikes, so both arrays need
	/// at least two entries.
	/// </summary>
	public GameObject[] m_SpikeEffects;

	private Vector3 m_SpikesRotateAngle = new Vector3( 0.0f, 0.0f, 180.0f );

	public override void Activate()
	{
		// Cancels smoke calls still pending from the previous run, so effects do not switch on
		// after reactivation.
		CancelInvoke( "EnableSmoke1" );
		CancelInvoke( "EnableSmoke2" );

		base.Activate();

		for( int i = 0, count = m_Spikes.Length; i < count; ++i )
		{
			Rigidbody2D rb = m_Spikes[ i ].GetComponent<Rigidbody2D>();
			rb.DOKill();
			m_Spikes[ i ].transform.DOKill();

			Resetter resetter = m_Spikes[ i ].GetComponent<Resetter>();
			resetter.Resete();

			m_Spikes[i].transform.parent = transform;
			m_Spikes[ i ].Respawn();
		}
		
		transform.DOKill();
		// Backs 4 units left in 0.5s and then fires. From 0.55s it moves to 15 right of the start
		// over 1s. At 1.6s it plunges 30 units in 0.3s.
		transform.DOMoveX( transform.position.x - 4.0f, 0.5f ).SetEase( Ease.OutExpo ).OnComplete( () => Fire() );
		transform.DOMoveX( transform.position.x + 15.0f, 1.0f ).SetEase( Ease.Linear ).SetDelay( 0.55f );
		transform.DOMoveY( transform.position.y - 30.0f, 0.3f ).SetEase( Ease.InExpo ).SetDelay( 1.6f );

		m_SpikeEffects[ 0 ].SetActive( false );
		m_SpikeEffects[ 1 ].SetActive( false );
	}
	
	public override void Reset()
	{
		transform.DOKill();
		for( int i = 0, count = m_Spikes.Length; i < count; ++i )
		{
			Rigidbody2D rb = m_Spikes[ i ].GetComponent<Rigidbody2D>();
			rb.DOKill();
			m_Spikes[ i ].transform.DOKill();

			m_Spikes[i].transform.parent = transform;
		}

		base.Reset();
	}

	public override void Release ()
	{
		transform.DOKill();
		for( int i = 0, count = m_Spikes.Length; i < count; ++i )
		{
			Rigidbody2D rb = m_Spikes[ i ].GetComponent<Rigidbody2D>();
			rb.DOKill();
			m_Spikes[ i ].transform.DOKill();

			m_Spikes[i].transform.parent = transform;

			// Unlike Reset, Release also restores each spike through its Resetter.
			Resetter resetter = m_Spikes[ i ].GetComponent<Resetter>();
			resetter.Resete();
		}

		base.Release();
	}

	private void Fire()
	{
		// Spike 0 leaves at once, 10 units left over 0.8s. Its smoke and sound follow after 0.05s.
		m_Spikes[ 0 ].transform.DOMoveX( m_Spikes[ 0 ].transform.position.x - 10.0f, 0.8f ).SetEase( Ease.Linear );

		Invoke( "EnableSmoke1", 0.05f );

		// Spike 1 first turns 180 degrees in 0.4s and launches at 0.6s. Its smoke comes at 0.65s,
		// just after launch.
		m_Spikes[ 1 ].transform.DOLocalRotate( m_SpikesRotateAngle, 0.4f, RotateMode.FastBeyond360 ).SetEase( Ease.InExpo );
		m_Spikes[ 1 ].transform.DOMoveX( m_Spikes[ 1 ].transform.position.x - 10.0f, 0.8f ).SetEase( Ease.Linear ).SetDelay( 0.6f );

		Invoke( "EnableSmoke2", 0.65f );
	}

	private void EnableSmoke1()
	{
		SoundManager.Instance.PlayClip( m_FireSound );
		m_SpikeEffects[ 0 ].gameObject.SetActive( true );
	}

	private void EnableSmoke2()
	{
		SoundManager.Instance.PlayClip( m_FireSound );
		m_SpikeEffects[ 1 ].gameObject.SetActive( true );
	}
}
