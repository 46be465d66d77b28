/*
 * Sets up three level buttons: indexes up to nextLevel are clickable, later ones show a lock, and
 * glows show from nextLevel on, with that index blending to faint white.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndScreenLevelButtons : MonoBehaviour
{
	public UnityEngine.UI.Button[] m_Buttons;
	public Image[] m_Locks;
	public ColorBlender[] m_Glows;

	public void FixButtons(int nextLevel)
	{	
		for (int i = 0; i < 3; i++)
		{
			m_Locks[i].enabled = (i > nextLevel);
			m_Buttons[i].enabled = (i <= nextLevel);
			m_Glows[i].gameObject.SetActive(i >= nextLevel);

			if (i == nextLevel)
			{
				m_Glows[i].ColorBlend(new Color(1,1,1,0.1f), 0.2f);
			}
		}
	}
}
