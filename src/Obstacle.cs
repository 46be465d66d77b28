/*
 * Base obstacle that keeps three state flags plus entry and explosion sounds. Respawn and Die set
 * the flags together with the GameObject's active state. Hit, DestroyObstacle and Update are empty
 * virtual hooks for subclasses.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {
    /// <summary>
    /// An obstacle starts destroyed and free, so it counts as unused until Respawn clears both
    /// flags.
    /// </summary>
    public bool m_Destroyed = true;
    public bool m_Free = true;
	public bool m_Active = false;
    public int m_Damage = 30;
	public SoundManager.eSounds m_EntrySound;
	public SoundManager.eSounds m_FireSound;
	public SoundManager.eSounds m_ExplosionSound;


	public virtual void OnDrawGizmos()
	{
		Gizmos.color = new Color(0.5f, 0.2f, 0.6f);
		Gizmos.DrawSphere(transform.position, 0.2f);        
	}

	public virtual void PlaySound(SoundManager.eSounds sound, ulong delay = 0u)
	{
		SoundManager.Instance.PlayClip(sound, delay);
	}

	public virtual void Respawn()
	{
		SoundManager.Instance.PlayClip(m_EntrySound);
		m_Destroyed = false;
		m_Free = false;
		gameObject.SetActive(true);
	}

	public virtual void Die()
	{
		SoundManager.Instance.PlayClip(m_ExplosionSound);
		m_Destroyed = true;
		// Die clears m_Active, but Respawn never sets it back.
		m_Active = false;
		m_Free = true;
		gameObject.SetActive(false);
	}

	public virtual void Hit()
	{

	}

	public virtual void DestroyObstacle()
	{

	}

	public virtual void Update()
	{
		
	}
}
