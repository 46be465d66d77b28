/*
 * The first time an object tagged Auto enters, sends the named message to the target. Later
 * entries do nothing.
 */
using UnityEngine;

public class FunctionCallTrigger : MonoBehaviour
{
	public bool m_Activated = false;
	public MonoBehaviour m_TargetObject;
	public string m_FunctionName;

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Auto") && !m_Activated) {
			m_Activated = true;
			if(m_TargetObject != null && m_FunctionName.Length > 0) {
				m_TargetObject.SendMessage(m_FunctionName);
			}
		}
	}
}
