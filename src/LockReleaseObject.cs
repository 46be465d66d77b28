/*
 * Runs an obstacle that is activated, released and reset. Activate shows the object and arms its
 * collider, and deactivation follows after 10 seconds, postponed while the game is paused. Contact
 * with "Auto" damages the player once and then releases the object, which disables its collider.
 * Reset clears both flags, resets the helper components on its children, and hides the object.
 * Reaching the left bounds deactivates and resets it.
 */
using UnityEngine;
using DG.Tweening;
public class LockReleaseObject : MonoBehaviour {

	public bool m_Active;
	public bool m_Released;
	public int m_Damage = 50;
	public Breaker m_Breaker;
	
	public SoundManager.eSounds m_ReleaseSound;
	public SoundManager.eSounds m_ActivateSound = SoundManager.eSounds.LEVEL_SOUND_NONE;
	public SoundManager.eSounds m_FireSound = SoundManager.eSounds.LEVEL_SOUND_NONE;

	public virtual void Activate()
	{
		gameObject.SetActive(true);
		SoundManager.Instance.PlayClip(m_ActivateSound);
		BoxCollider2D collider = GetComponent<BoxCollider2D>();
		if (collider != null) collider.enabled = true;
		m_Active = true;
		// Cancelling first keeps repeated activations from stacking timers, so the object hides 10
		// seconds after the latest activation.
		CancelInvoke("Deactivate");
		Invoke("Deactivate", 10);
	}

	public Vector3 GetHitPosition()
	{
		Vector3 position = transform.position;

		if (m_Breaker != null) position = m_Breaker.transform.position;

		return position;
	}

	public virtual void Reset()
	{
		m_Active = false;
		m_Released = false;

		// Without includeInactive, GetComponentsInChildren skips inactive objects, so the object
		// must still be active here. That is why it is hidden only at the end.
		HitBlastObject[] hitBlastObjects = gameObject.GetComponentsInChildren<HitBlastObject>();
		int hitBlastObjectsCount = hitBlastObjects.Length;
		for (int i = 0; i < hitBlastObjectsCount; i++)
		{
			HitBlastObject hitBlastObject = hitBlastObjects [i];
			hitBlastObject.Reset();
		}

		LockKeyObjectActivator[] keyActivators = gameObject.GetComponentsInChildren<LockKeyObjectActivator>();
		int keyActivatorCount = keyActivators.Length;
		for (int i = 0; i < keyActivatorCount; i++)
		{
			LockKeyObjectActivator keyActivator= keyActivators[i];
			keyActivator.Reset();
		}

		Breaker[] breakers= gameObject.GetComponentsInChildren<Breaker>();
		int breakerCount = breakers.Length;
		for (int i = 0; i < breakerCount; i++)
		{

			Breaker breaker = breakers[i];
			breaker.Reset();
		}

		Resetter[] resetters = gameObject.GetComponentsInChildren<Resetter>();
		int resetterCount = resetters.Length;
		for (int i = 0; i < resetterCount; i++)
		{

			Resetter resetter = resetters[i];
			resetter.Resete();
		}
		gameObject.SetActive(false );
	}

	public virtual void Deactivate()
	{
		if (Game.Instance.m_Paused)
		{	
			// While paused, the check repeats every 10 seconds instead of hiding the object.
			Invoke("Deactivate", 10);
			return;
		}
		m_Active = false;
		DOTween.Kill(gameObject);

		gameObject.SetActive(false );
	}


	public void Despicable()
	{
		// Objects whose name contains "Alien" skip the shrink-and-drop animation.
		if (name.Contains("Alien"))
			return;

		iTween.Stop(gameObject, true);
		// The object shrinks to 0.6 scale over 0.1s, then after 0.2s drops 20 units over 1s.
		iTween.ScaleBy(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "easetype", iTween.EaseType.linear, "islocal", true, "time", 0.1));
		iTween.MoveBy(gameObject, iTween.Hash("y", -20f, "easetype", iTween.EaseType.easeOutExpo, "time", 1f, "islocal", true, "delay", 0.2f));
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{	
		if( other.CompareTag("Bounds") && other.name.Contains("Left") )
		{
			Deactivate();
			// Reset still runs and hides the object even when Deactivate returned early during a
			// pause.
			Reset();
		}

		// A released object no longer deals damage.
		if( m_Released )
		{
			return;
		}
		
	
		if( other.CompareTag("Auto") )
		{
			// This requires an ObjectIDCard on the object or one of its parents, because its id is
			// reported with the damage.
			ObjectIDCard objectIDCard = GetComponentInParent<ObjectIDCard>();
			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, objectIDCard.m_ObjectID);
			Release();
		}
	}

	public virtual void RadarBeamHit()
	{
		if (m_Breaker != null)
		{
			m_Breaker.Break();
		}
		else
		{
			// When no Breaker is assigned, the first one found among the children is cached and
			// broken on this and later hits.
			m_Breaker = GetComponentInChildren<Breaker>();
			if (m_Breaker != null)
			{
				m_Breaker.Break();
			}
		}
	}

	public virtual void OnDestroy()
	{
		// Tweens on child rigidbodies are killed so none run after the object is destroyed.
		Rigidbody2D[] rigids = transform.GetComponentsInChildren<Rigidbody2D>();
		int rigidsCount = rigids.Length;
		for (int i = 0; i < rigidsCount; i++)
		{
			Rigidbody2D rigid = rigids [i];
			rigid.DOKill();
		}
	}

	public virtual void Release()
	{
		if (m_Released)
		{
			return;
		}
		SoundManager.Instance.PlayClip(m_ReleaseSound);
		BoxCollider2D collider = GetComponent<BoxCollider2D>();
		if (collider != null) collider.enabled = false;

		m_Released = true;
	}
}
