/*
 * The first time a collider tagged Auto enters the trigger, waits m_Delay seconds and then sets
 * m_Object active or inactive according to m_Enable.
 */
using UnityEngine;
using System.Collections;

public class EnableDisableObject : MonoBehaviour 
{
	public bool m_Activated;
	public GameObject m_Object;
	public bool m_Enable = true;
	public float m_Delay = 3.0f;

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Auto"))
		{
			if (!m_Activated)
			{
				m_Activated = true;
				StartCoroutine(EnablerDisabler());
			}	
		}
	}

	private IEnumerator EnablerDisabler()
	{
		yield return new WaitForSeconds(m_Delay);
		m_Object.SetActive(m_Enable);
	}
}
