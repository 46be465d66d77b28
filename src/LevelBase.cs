/*
 * Shows one boss node on the level-select map as current or not. SetActive and SetInactive swap
 * the boss sprite, tint its text and toggle the glow, then both refresh the eight connected level
 * buttons from the unlock state held by LevelSelect.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;


public class LevelBase : MonoBehaviour {

	public LevelSelect.eLevels m_Level;

	public Sprite m_BossActive;
	public Sprite m_BossInactive;
	public Image m_BossImage;
	public Image m_BossTextImage;

	public Image m_Glow;
	public Transform m_LevelIndicatorParent;

	public LevelSelectFlag m_LevelSelectFlag;


	/// <summary>
	/// Serializable so each entry, which pairs a level button with the parent of its dot trail, can
	/// be filled in the Inspector.
	/// </summary>
	[System.Serializable]
	public class ConnectionDefine
	{
		public UnityEngine.UI.Button m_LevelButton;
		public float m_LevelButtonViewPosition;
		public Transform[] m_Intermediates;
		public GameObject m_DotsParent;
	}

	public ConnectionDefine[] m_ConnectionDefines;



	public void SetActive()
	{
		m_BossImage.sprite = m_BossActive;
	    m_BossTextImage.color = Color.red;

		m_Glow.gameObject.SetActive(true);

		FixLevelButtons();
	}

	void EnableDisableDots(GameObject parent, bool enable)
	{
		// This also picks up the parent's own Image if it has one, and it skips inactive children.
		Image[] dots = parent.GetComponentsInChildren<Image>();
		foreach(Image dot in dots)
			dot.color = enable ? Color.white : Color.gray;
		
	}

	public void FadeDownAllButtons()
	{
		// The loop indexes 0 to 7 directly, so m_ConnectionDefines must hold at least eight
		// entries.
		for(int i = 0; i < 8; i++)
		{
			m_ConnectionDefines[i].m_LevelButton.image.DOKill();
			m_ConnectionDefines[i].m_LevelButton.image.DOFade(0, 0.5f);
		}

	}

	void FixLevelButtons()
	{
		for(int i = 0; i < 8; i++)
		{
			// With unlock-all every button is clickable; otherwise only an unlocked level is, and
			// only while swiping is not disabled.
			m_ConnectionDefines[i].m_LevelButton.interactable = LevelSelect.m_UnlockAllLevels;
			// DOKill stops any running tween, so the new colour tween does not fight an earlier
			// one.
			m_ConnectionDefines[i].m_LevelButton.image.DOKill();

			if( LevelSelect.m_UnlockAllLevels  || LevelSelect.Instance.isLevelUnlocked(m_Level, i))
			{
				if(!LevelSelect.Instance.m_SwipeDisabled)
					m_ConnectionDefines[i].m_LevelButton.interactable = true;

				m_ConnectionDefines[i].m_LevelButton.image.DOBlendableColor( Color.white, 0.5f);
				EnableDisableDots(m_ConnectionDefines[i].m_DotsParent, true);

			}
			else
			{
				m_ConnectionDefines[i].m_LevelButton.image.DOBlendableColor( new Color(0.3f, 0.3f, 0.3f, 1.0f), 0.5f);
				EnableDisableDots(m_ConnectionDefines[i].m_DotsParent, false);
			}


		}

	}

	public void SetInactive()
	{
		m_BossImage.sprite = m_BossInactive;
		m_BossTextImage.color = Color.white;

		m_Glow.gameObject.SetActive(false);

		FixLevelButtons();
	}
}
