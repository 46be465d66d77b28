/*
 * Breaks a lock on trigger contact. A player bullet is destroyed and releases the lock, an
 * "Activators" collider releases it, and an "Auto" collider deals 2000 damage to the player
 * vehicle. A release runs once: it releases every linked object and scatters the pieces.
 */
using UnityEngine;

public class LockRelease : MonoBehaviour
{
	public LockReleaseObject[] m_LockReleaseObjects;
	public Rigidbody2D[] m_Peices;
	public bool m_Released;
	public bool m_DisableAfterRelease;
	Vector2 m_Force = Vector2.zero;
	void OnTriggerEnter2D(Collider2D other)
	{
		if( other.gameObject.layer == LayerMask.NameToLayer("PlayerBullet") )
		{
			// This assumes every object on the PlayerBullet layer carries a Bullet component.
			Bullet bullet = other.GetComponent<Bullet>();
			bullet.Die();
			Release();
		}

		if( other.CompareTag("Activators") )
		{
			Release();
		}

		if( other.CompareTag("Auto") )
		{
			Game.Instance.m_PlayerVehicle.TakeDamage(2000, DynamicLoader.eObjectName.O_TOTAL);
		}
	}

	public void Release()
	{
		if (!m_Released) {
			int lockReleaseObjectsCount = m_LockReleaseObjects.Length;
			for (int i = 0; i < lockReleaseObjectsCount; i++) {
				m_LockReleaseObjects [i].Release ();
			}

			int pecesCount = m_Peices.Length;
			for (int i = 0; i < pecesCount; i++) {
				Rigidbody2D peice = m_Peices [i];				
				// Each piece becomes dynamic and gets a push with x and y each in -200..200, plus
				// torque in -200..250. m_Force is reused to fill the push.
				peice.isKinematic = false;
								
				m_Force.x = Random.Range (-200f, 200f);
				m_Force.y = Random.Range (-200f, 200f);
				peice.AddForce (m_Force);
				peice.AddTorque (Random.Range (-200f, 250f));
			}
			
			m_Released = true;

			if (m_DisableAfterRelease) {
				gameObject.SetActive (false);
			}
		}
	}
}
