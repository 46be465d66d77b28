/*
 * Sets up one spell button in the inventory. Init enables the button and shows "Charges: n" when
 * the MaxLevelUnlocked value stored in PlayerPrefs is at least m_UnlockLevel. Otherwise it
 * disables the button and hides the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventorySpellButton : MonoBehaviour {

    public SpellManager.eSpells m_Spell;

    public Image m_Icon;
    public Text m_UseCountText;

    private UnityEngine.UI.Button m_Button;

    public int m_UnlockLevel;

	// Use this for initialization
	void Start () 
    {
        Init();
    }

    public void Init()
    {
        m_Button = GetComponent<UnityEngine.UI.Button>();

        PlayerPrefs.SetInt("MaxLevelUnlocked", 4);
        PlayerPrefs.Save();

        int maxLevelUnlocked = PlayerPrefs.GetInt("MaxLevelUnlocked", -1);

        if (maxLevelUnlocked < m_UnlockLevel)// maxLevelUnlocked is zero indexed
        {
            m_Button.interactable = false;
            m_UseCountText.gameObject.SetActive(false);
        }
        else
        {
            m_Button.interactable = true;

            // The charge count is read from the spell's enum name plus "_COUNT"; a missing key
            // shows 0 charges.
            int count = PlayerPrefs.GetInt(m_Spell.ToString() + "_COUNT", 0);

            m_UseCountText.gameObject.SetActive(true);
            m_UseCountText.text = "Charges: " + count;
        }
    }

    public void Selected()
    {
        // Selected and Deselect only toggle interactable, and both rely on m_Button having been
        // set by Init.
        m_Button.interactable = false;
    }

    public void Deselect()
    {
        m_Button.interactable = true;
    }
}
