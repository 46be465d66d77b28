/*
 * The first time a collider tagged Auto enters, destroys the assigned object once and logs this
 * trigger's name.
 */
using UnityEngine;

public class TriggerDestroy : MonoBehaviour
{
	public GameObject m_ObjecttoDestroy;

	public bool m_Activated;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Auto") && !m_Activated)
		{
			// Set before the null check, so the trigger fires only once even with no target
			// assigned.
			m_Activated = true;
			if (m_ObjecttoDestroy != null)
			{
				MonoBehaviour.print("Trigger Destroy " + name);
				Object.Destroy(m_ObjecttoDestroy);
				m_ObjecttoDestroy = null;
			}
		}
	}

	private void Update()
	{
	}
}
