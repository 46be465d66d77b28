/*
 * A popup announcing a newly unlocked spell. PopUp fills in the icon and name from a table and
 * scales the panel up with an elastic ease. After a short wait, Update closes it on a mouse click
 * and tells the level select to resume movement.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class SpellUnlocked: MonoBehaviour
{
	[System.Serializable]
	public class SpellSpriteDirectory
	{
		public SpellManager.eSpells m_Spell;
		public string m_SpellName;
		public Sprite m_SpellIcon;
	}

	/// <summary>
	/// Indexed by the spell enum cast to int, so entries must follow enum order; for example, the
	/// spell with value 2 reads element 2.
	/// </summary>
	public SpellSpriteDirectory[] m_SpellSpriteCollection;
	public LevelSelect m_LevelSelect;
	public Image m_SpinnerBack;
	public Image m_SpinnerFront;
	public Image m_RedGlow;
	public Image m_TalkBubble;
	public Image m_SpellImage;
	public Text m_SpellUnlockedText;
	float m_PopUpTime;
	Vector3 m_PopScale = new Vector3();
	

	public void PopUp(SpellManager.eSpells spell)
	{
		m_PopUpTime = 0;
		m_SpellImage.sprite = m_SpellSpriteCollection[(int)spell].m_SpellIcon;
		m_SpellUnlockedText.text = m_SpellSpriteCollection[(int)spell].m_SpellName;

		transform.DOKill();
		// Starting from zero scale makes each PopUp grow from nothing, even if the previous
		// pop-down had not finished.
		transform.localScale = Vector3.zero;
		m_PopScale.x = 2.2f;
		m_PopScale.y = 2.2f;
		m_PopScale.z = 2.2f;
		transform.DOScale(m_PopScale, 1.1f).SetEase(Ease.OutElastic);
    }

	public void PopDown()
	{
		transform.DOKill();
		m_PopScale.x = 0;
		m_PopScale.y = 0;
		m_PopScale.z = 0;
		transform.DOScale(m_PopScale, 0.5f).SetEase(Ease.InElastic);
	}

	// Update is called once per frame
	void Update()
	{
		m_PopUpTime += Time.deltaTime;
		// The 1.2-second wait exceeds the 1.1-second pop-in, so a click cannot close the panel
		// while it is still growing.
		if (Input.GetMouseButtonDown(0) && m_PopUpTime > 1.2f)
		{
			PopDown();
			m_LevelSelect.ResumeMovement();
		}
    }
}
