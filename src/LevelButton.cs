/*
 * Drives a level button's look through three ColorBlender parts. Fadeto tints the big graphic and
 * text, EmblemFix sets the emblem from the level's saved completion flag, and EmblemAnimation
 * reapplies that flag and plays a punch on the emblem and a shake on the graphic.
 */
using UnityEngine;

using DG.Tweening;

public class LevelButton : MonoBehaviour
{
		

	public LevelSelect.eLevels m_LevelName;
	
	public ColorBlender m_LevelBigGraphic;
	public ColorBlender m_Text;
	public ColorBlender m_Emblem;
	
	public int m_CurrentBadge;

	public bool m_ShowEmblem;
	
	void Start ()
	{
		EmblemFix();
	}

	public void Fadeto(float targetOpacity, float time, bool immediate)
	{
		// With m_ShowEmblem set, the emblem is hidden and the parts go white; otherwise the emblem
		// is shown and the parts go grey, both at targetOpacity alpha.
		if(m_ShowEmblem)
		{
			Color colorWhite = Color.white;
			colorWhite.a = targetOpacity;
			m_Emblem.gameObject.SetActive(false);
			
			m_LevelBigGraphic.ColorBlend(colorWhite, time, immediate, 0, DG.Tweening.LoopType.Yoyo, false);
			m_Text.ColorBlend(colorWhite, time, immediate, 0, DG.Tweening.LoopType.Yoyo, false);
		}
		else
		{
			Color colorGrey = Color.grey;
			colorGrey.a = targetOpacity;
			
			
			m_Emblem.gameObject.SetActive(true);
			
			m_LevelBigGraphic.ColorBlend(colorGrey, time, immediate, 0, DG.Tweening.LoopType.Yoyo, false);
			m_Text.ColorBlend(colorGrey, time, immediate, 0, DG.Tweening.LoopType.Yoyo, false);
		}
			
	}
	
	public void EmblemFix()
	{
		// The key is the enum name plus "_Complete", e.g. "LEVEL_TOWN_Complete"; only 1 counts as
		// complete, and a missing key reads as 0.
		int complete = PlayerPrefs.GetInt(m_LevelName + "_Complete", 0);
		
		if(complete == 1)
		{
			m_Emblem.ColorBlend(1.0f, 0.01f, false, 0, DG.Tweening.LoopType.Yoyo, false);
		}
		else
		{
			m_Emblem.ColorBlend(0.0f, 0.01f, false, 0, DG.Tweening.LoopType.Yoyo, false);
		}

	}

	public void HideEmblem()
	{
		m_Emblem.ColorBlend(0.0f, 0.01f, false, 0, DG.Tweening.LoopType.Yoyo, false);
		m_Emblem.ColorBlend(0.0f, 0.01f, true, 0, DG.Tweening.LoopType.Yoyo, false);
	}
	
	public void EmblemAnimation()
	{
		EmblemFix();
		// Both effects run in local scale for half a second.
		iTween.PunchScale(m_Emblem.gameObject, iTween.Hash("x", -2.0f, "y", -2.0f, "z", -2.0f, "time", 0.5f, "islocal", true));
			iTween.ShakeScale(m_LevelBigGraphic.gameObject, iTween.Hash("x", 0.1f, "y",0.1f, "z", 0.1f, "time", 0.5f, "islocal", true));
	}
	
	void Update()
	{
	}
	
	


}
