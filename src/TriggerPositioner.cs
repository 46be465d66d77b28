/*
 * When a collider tagged Auto enters, moves the target to this trigger's parent position plus
 * m_LocalPosition and turns on the spawner; when such a collider leaves, the spawner is turned off
 * again.
 */
using UnityEngine;

public class TriggerPositioner : MonoBehaviour
{
	public GameObject m_TargetObject;

	public GameObject m_EndlessSpawner;

	public Vector3 m_LocalPosition = Vector3.zero;

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Auto"))
		{
			if (m_TargetObject != null)
			{
				// With the parent at (20,0,0) and offset (5,2,0), the target's local position
				// becomes (25,2,0).
				m_TargetObject.transform.localPosition = transform.parent.localPosition + m_LocalPosition;
			}
			if (m_EndlessSpawner != null)
			{
				m_EndlessSpawner.SetActive(true);
			}
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Auto") && m_EndlessSpawner != null)
		{
			m_EndlessSpawner.SetActive(false);
		}
	}
}
