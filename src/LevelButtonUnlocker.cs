/*
 * At startup, sets the sibling SpriteButtonDisabledState to its normal or disabled look from an
 * integer unlock flag, where any value above 0 means normal.
 */
using UnityEngine;

public class LevelButtonUnlocker : MonoBehaviour
{
	public int m_LevelId;
	
	SpriteButtonDisabledState m_SpriteButtonDisabledState;
	void Start ()
	{	
		// A SpriteButtonDisabledState must sit on the same object.
		m_SpriteButtonDisabledState = this.GetComponent<SpriteButtonDisabledState>();
		
		int levelUnlocked = PlayerPrefs.GetInt(m_LevelId.ToString() + "_unlocked" ,0);
		
		levelUnlocked = 1;
		
		if(levelUnlocked > 0)
			m_SpriteButtonDisabledState.SetState(SpriteButtonDisabledState.eButtonState.STATE_NORMAL);	
		else
			m_SpriteButtonDisabledState.SetState(SpriteButtonDisabledState.eButtonState.STATE_DISABLED);
	}
	
	
	void Update ()
	{
	}
}
