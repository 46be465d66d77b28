/*
 * A UI button that queues its spell with SpellManager once per initialisation. InitSpellButton
 * re-arms it with a full-opacity base and a hidden glow. A click dims the base, pulses a red glow
 * and hides both highlights until the next init.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpellButton : MonoBehaviour
{
	private bool m_Inited = false;
    private bool m_SpellUsed = false;
	public Image m_Base;
	public Image m_RedGlow;
	public GameObject m_Highlight1;
	public GameObject m_Highlight2;
	public SpellManager.eSpells m_Spell = SpellManager.eSpells.SPELL_TOTAL;
	public KeyCode m_KeyCodeActivation = KeyCode.A;

	void Awake()
	{
		m_Inited = false;
	}

	public bool isInited()
	{
		return m_Inited;
	}

	/// <summary>
	/// Sets m_Inited, which callers read through isInited to learn that setup has run.
	/// </summary>
	public void InitSpellButton() 
	{
		m_Inited = true;
		m_SpellUsed = false;
		m_RedGlow.DOKill();
		m_RedGlow.color = new Color(1, 1, 1, 0);

		m_Base.DOKill();
		m_Base.DOFade(1,0.5f);

		m_Highlight1.SetActive(true);
		m_Highlight2.SetActive(true);
        

	}

	public void SpellClicked() 
	{
		// This guard allows only one spell per InitSpellButton.
		if (m_SpellUsed) return;

		m_SpellUsed = true;
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_SPELL_BUTTON_CLICK, 0);
		m_Base.DOKill();
		m_Base.DOFade(0.5f, 0.5f);

		m_RedGlow.DOKill();
		m_RedGlow.color = Color.white;
		// The glow alpha yo-yos between 1 and 0.6 forever, until DOKill in InitSpellButton or
		// SpellFinish stops it.
		m_RedGlow.DOFade(0.6f, 0.5f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);

		SpellManager.Instance.AddSpell(m_Spell);

		m_Highlight1.SetActive(false);
		m_Highlight2.SetActive(false);

	}

	private void SpellFinish()
	{
		m_RedGlow.DOKill();
		m_RedGlow.color = new Color(1, 1, 1, 0);
	}
}
