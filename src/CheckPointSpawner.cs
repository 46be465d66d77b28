/*
 * Sets m_Activated to true the first time a collider tagged "Auto" enters its 2D trigger, and
 * nothing here clears it.
 */
using UnityEngine;

public class CheckPointSpawner : MonoBehaviour
{
	public	bool 		m_Activated	=	false;
	public Vector3		m_CheckPointPosition	=	Vector3.zero;

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Auto"))
		{
			if (!m_Activated)
			{
				m_Activated		=	true;
			}
		}
	}
}
