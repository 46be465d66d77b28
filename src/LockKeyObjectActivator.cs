/*
 * Activates the linked LockReleaseObject once, when an "Auto" collider enters. Reset rearms it,
 * and does nothing without a link.
 */
using UnityEngine;

public class LockKeyObjectActivator : MonoBehaviour
{
	public LockReleaseObject m_LockReleaseObject;
	bool m_Activated;

	public void Reset()
	{		
		if( m_LockReleaseObject == null )
		{
			return;
		}

		m_Activated = false;
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if( m_LockReleaseObject == null )
		{
			return;
		}

		if( m_Activated )
		{
			return;
		}

		if( other.CompareTag("Auto") )
		{
			m_Activated = true;
			m_LockReleaseObject.Activate();
		}
	}
}
