/*
 * Keeps track of which spell sits in each button slot and which spell instances are running.
 * PreloadSpells reads the slots from PlayerPrefs, with SPELL_TOTAL meaning empty, and
 * RefreshSpellButtons shows only the filled buttons. AddSpell instantiates the matching prefab
 * under the auto, assembles it and raises OnSpellAdd, allowing at most one instance per type.
 * SpellOff forgets a type and tells its buttons. RemoveAllSpellsNow packs up and destroys every
 * running spell.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpellManager : MonoBehaviour
{
	public enum eSpells
	{
		SPELL_CHAKRA = 0,
		SPELL_WAVE,			// Bomber: its waves
		SPELL_CHAIN_GUN,
		SPELL_COMPANION,
		SPELL_DIAMOND_GUN,
		SPELL_FIXIT,
		SPELL_GAS_PIPE,
		SPELL_HEALTH_MACHINE,
		SPELL_JETPACK,
		SPELL_MAGNETO,
		SPELL_RADAR,
		SPELL_SHIELD,
		SPELL_SLOW_MOTION,
		SPELL_TECHIES,
		SPELL_TRIPLE_FIRE,
		/// <summary>
		/// The number of spells, and the empty-slot marker for buttons.
		/// </summary>
		SPELL_TOTAL
	}

	public delegate void SpellAdded(eSpells spell);

	public static event SpellAdded OnSpellAdd;

	public static SpellManager Instance = null;

	public SpellButton[] m_SpellButtons;

	public Spells[] m_SpellPrefabs;

	private List<Spells> m_ActiveSpells = new List<Spells>();

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void PreloadSpells()
	{
		for (int i = 0; i < m_SpellButtons.Length; i++)
		{
			// Missing or out-of-range values leave the slot empty: -1 and 15 both become
			// SPELL_TOTAL.
			int spell = PlayerPrefs.GetInt("SLOT_" + i, -1);
			m_SpellButtons[i].m_Spell = (spell >= 0 && spell < (int)eSpells.SPELL_TOTAL) ? (eSpells)spell : eSpells.SPELL_TOTAL;
		}
		RefreshSpellButtons();
	}

	public void RefreshSpellButtons()
	{
		for (int i = 0; i < m_SpellButtons.Length; i++)
		{
			SpellButton button = m_SpellButtons[i];
			bool occupied = button.m_Spell != eSpells.SPELL_TOTAL;
			button.gameObject.SetActive(occupied);
			if (occupied)
			{
				button.InitSpellButton();
			}
		}
	}

	public void AddSpell(eSpells spell)
	{
		// A type that is already running is not stacked.
		if (isSpellOn(spell))
		{
			return;
		}

		Spells prefab = null;
		for (int i = 0; i < m_SpellPrefabs.Length; i++)
		{
			if (m_SpellPrefabs[i].m_SpellType == spell)
			{
				prefab = m_SpellPrefabs[i];
				break;
			}
		}

		if (prefab == null)
		{
			Debug.LogWarning("No spell prefab for " + spell);
			return;
		}

		// Parented to the auto so it moves with it, and registered before Assemble so isSpellOn
		// already sees it.
		Spells instance = Instantiate(prefab, Game.Instance.m_PlayerVehicle.transform);
		m_ActiveSpells.Add(instance);
		instance.Assemble();

		if (OnSpellAdd != null)
		{
			OnSpellAdd(spell);
		}
	}

	public bool isSpellOn(eSpells spell)
	{
		for (int i = 0; i < m_ActiveSpells.Count; i++)
		{
			if (m_ActiveSpells[i] != null && m_ActiveSpells[i].m_SpellType == spell)
			{
				return true;
			}
		}
		return false;
	}

	public void SpellOff(eSpells spell)
	{
		// Also drops entries whose objects are gone.
		m_ActiveSpells.RemoveAll(s => s == null || s.m_SpellType == spell);

		for (int i = 0; i < m_SpellButtons.Length; i++)
		{
			if (m_SpellButtons[i].m_Spell == spell)
			{
				// Sent with a required receiver, so each matching button must handle SpellFinish.
				m_SpellButtons[i].SendMessage("SpellFinish");
			}
		}
	}

	// Packs every running spell up at once, so what it switched on (the shield, slow motion, the radar's listener) is off again.
	public void RemoveAllSpellsNow()
	{
		// Works on a copy after clearing the list, so whatever PackUp does to m_ActiveSpells
		// cannot disturb this loop.
		Spells[] spells = m_ActiveSpells.ToArray();
		m_ActiveSpells.Clear();
		for (int i = 0; i < spells.Length; i++)
		{
			if (spells[i] != null)
			{
				// Stops iTween animations before PackUp, so none keep running on an object about
				// to be destroyed.
				iTween.Stop(spells[i].gameObject);
				spells[i].PackUp();
				Destroy(spells[i].gameObject);
			}
		}
	}

	public int GetNumUnlocked()
	{
		int count = 0;
		// Reads one key per spell, e.g. SPELL_RADAR_UNLOCKED.
		for (eSpells spell = 0; spell < eSpells.SPELL_TOTAL; spell++)
		{
			if (PlayerPrefs.GetInt(spell + "_UNLOCKED", 0) == 1)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the first slot in array order that holds a spell, or null when all slots are empty.
	/// </summary>
	public SpellButton GetFirstOccupiedSpellButton()
	{
		for (int i = 0; i < m_SpellButtons.Length; i++)
		{
			if (m_SpellButtons[i].m_Spell != eSpells.SPELL_TOTAL)
			{
				return m_SpellButtons[i];
			}
		}
		return null;
	}
}
