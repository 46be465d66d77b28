/*
 * Base for practice levels: records activation and exposes a completion flag for callers to poll.
 */
using UnityEngine;

public class TutorialLevel : MonoBehaviour
{
	public MessageBox m_MessageBox;

	public bool m_Complete;

	protected bool m_Activated;

	public virtual void Activate()
	{
		if (m_Activated)
		{
			return;
		}

		m_Activated = true;
	}

	public void Complete()
	{
		m_Complete = true;
	}
}
