/*
 * When an object tagged Auto enters this trigger on the configured level and index, asks
 * GUIController to check the configured tutorial.
 */
using UnityEngine;

public class TutorialCheckTrigger : MonoBehaviour {

	public Tutorial.eTutorial m_Tutorial;
	public LevelSelect.eLevels m_Level;
	public int m_LevelIndex = 0;
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Auto") && Game.Instance.m_Level == m_Level && Game.Instance.m_CurrentLevelIndex == m_LevelIndex)
		{
			GUIController.Instance.TutorialCheck(m_Tutorial);
		}
	}
}
