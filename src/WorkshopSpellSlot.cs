/*
 * Drives one crafting-lab UI slot that holds a single chosen spell. Pick saves the spell under
 * "SLOT_" plus the slot index, parents its icon here and shows the close button. OnCloseClicked
 * saves -1, hides the button and hands the spell back to CraftingLab. Blink pulses a red overlay
 * to draw attention, and StopBlink stops and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins.Options;

public class WorkshopSpellSlot : MonoBehaviour
{
    public int m_Slot;
    public Transform m_SpellIconParent;
    public UnityEngine.UI.Button m_CloseButton;
    public Image m_RedBlink;
    public bool m_Picked = false;

    /// <summary>
    /// SPELL_TOTAL stands for "no spell held" and is set again after closing.
    /// </summary>
    public SpellManager.eSpells m_SpellPicked = SpellManager.eSpells.SPELL_TOTAL;

    //_____________________________________
    public void OnPointerEnter()
    {
        CraftingLab.Instance.SelectSlot(m_Slot);
    }

    //_____________________________________
    public bool isFree()
    {
        return !m_Picked;
    }

    //_____________________________________
    public void StopBlink()
    {
        // Kills any running fade before resetting the color, so the tween cannot overwrite the
        // white.
        m_RedBlink.DOKill();
        m_RedBlink.color = Color.white;
        m_RedBlink.gameObject.SetActive(false);
    }


    //_____________________________________
    public void Blink()
    {
        m_RedBlink.gameObject.SetActive(true);
        m_RedBlink.DOKill();
        m_RedBlink.color = Color.white;
        // Fades alpha between 1 and 0.4 every 0.2 s, looping forever (-1) until DOKill.
        m_RedBlink.DOFade(0.4f, 0.2f).SetLoops(-1, LoopType.Yoyo);
    }

    //_____________________________________
    public void Pick(Transform spellIcon, SpellManager.eSpells spellPicked)
    {
        // For slot 2 this writes key "SLOT_2", and OnCloseClicked writes -1 there to mark the slot
        // empty.
        PlayerPrefs.SetInt("SLOT_" + m_Slot, (int)spellPicked);
        PlayerPrefs.Save();

        m_SpellPicked = spellPicked;

        m_RedBlink.DOKill();
        m_RedBlink.color = Color.white;
        m_RedBlink.gameObject.SetActive(false);
        spellIcon.transform.SetParent(m_SpellIconParent);
        spellIcon.transform.localPosition = Vector3.zero;
        m_Picked = true;

        m_CloseButton.gameObject.SetActive(true);
    }

    //_____________________________________
    public void OnCloseClicked()
    {
        PlayerPrefs.SetInt("SLOT_" + m_Slot, -1);
        PlayerPrefs.Save();

        m_Picked = false;

        m_RedBlink.DOKill();
        m_RedBlink.color = Color.white;
        m_RedBlink.gameObject.SetActive(false);
        m_CloseButton.gameObject.SetActive(false);

        // Runs before m_SpellPicked is cleared, so the lab receives the spell being removed.
        CraftingLab.Instance.ClosedSpell(m_SpellPicked);

        m_SpellPicked = SpellManager.eSpells.SPELL_TOTAL;
    }
}
