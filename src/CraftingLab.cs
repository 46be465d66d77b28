/*
 * The workshop screen: a swipeable strip of spell items plus the spell slots. Show marks
 * just-unlocked spells as unlocked, refreshes the items, disables items already slotted, and
 * refills empty slots from the saved SLOT_n keys. Clicked places an unlocked, unpicked spell into
 * the selected free slot or the first free one. When no slot is free, all slots blink for one
 * second. Closing from the workshop raises OnChangedSpellPick.
 */
using UnityEngine;

public class CraftingLab : Screens
{
	public static CraftingLab Instance = null;

	public delegate void ChangedSpellPick();

	public static event ChangedSpellPick OnChangedSpellPick;

	public StoreItem[] m_Items;

	public WorkshopSpellSlot[] m_Slots;

	public RectTransform m_ItemsStrip;

	private bool m_ScrollEnabled = true;

	private int m_SelectedSlot = -1;

	// The lab is there while its screen is open: Game's focus pause and the tutorial ask for it only then.
	void OnEnable()
	{
		Instance = this;
		EasyTouch.On_Swipe += On_Swipe;
	}

	void OnDisable()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		EasyTouch.On_Swipe -= On_Swipe;
	}

	void On_Swipe(Gesture gesture)
	{
		if (!m_ScrollEnabled)
		{
			return;
		}

		Vector2 position = m_ItemsStrip.anchoredPosition;
		// The swipe's x moves the strip one-to-one, with no bounds.
		position.x += gesture.swipeVector.x;
		m_ItemsStrip.anchoredPosition = position;
	}

	public override void Show()
	{
		base.Show();

		// A spell popped up on the map becomes usable here; its item then plays the unlock sequence once.
		for (SpellManager.eSpells spell = 0; spell < SpellManager.eSpells.SPELL_TOTAL; spell++)
		{
			// Only the key's presence is checked, not its value.
			if (PlayerPrefs.HasKey(spell + "_JUST_UNLOCKED"))
			{
				PlayerPrefs.SetInt(spell + "_UNLOCKED", 1);
			}
		}
		PlayerPrefs.Save();

		for (int i = 0; i < m_Items.Length; i++)
		{
			m_Items[i].InitWorkShopItem();
		}

		for (int i = 0; i < m_Slots.Length; i++)
		{
			WorkshopSpellSlot slot = m_Slots[i];
			int saved = PlayerPrefs.GetInt("SLOT_" + slot.m_Slot, -1);
			StoreItem held = GetItem(slot.m_SpellPicked);
			if (held != null)
			{
				held.m_Button.interactable = false;
			}
			// A slot that already holds a spell keeps it, and a saved value of -1 means the slot
			// is empty.
			if (!slot.isFree() || saved < 0)
			{
				continue;
			}

			StoreItem item = GetItem((SpellManager.eSpells)saved);
			if (item != null && item.m_Unlocked && !item.isPicked)
			{
				item.Pick();
				slot.Pick(item.m_SpellIcon, item.m_SpellType);
			}
			else
			{
				// A saved spell that is locked, missing or already picked clears the key, so the
				// slot stays empty on later visits too.
				PlayerPrefs.SetInt("SLOT_" + slot.m_Slot, -1);
			}
		}
	}

	public void Clicked(SpellManager.eSpells spell)
	{
		StoreItem item = GetItem(spell);
		if (item == null || !item.m_Unlocked || item.isPicked)
		{
			return;
		}

		WorkshopSpellSlot slot = GetFreeSlot();
		if (slot == null)
		{
			for (int i = 0; i < m_Slots.Length; i++)
			{
				m_Slots[i].Blink();
			}
			// Restarting the timer means repeated clicks on full slots extend the blink rather
			// than cutting it short.
			CancelInvoke("StopBlink");
			Invoke("StopBlink", 1f);
			return;
		}

		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
		item.Pick();
		slot.Pick(item.m_SpellIcon, spell);
		// The selection is cleared, so the next click goes to the first free slot.
		m_SelectedSlot = -1;
		EndTutorial();
	}

	// A spell dropped into a slot is what the workshop tutorial asks for; leaving the workshop ends it too.
	void EndTutorial()
	{
		Tutorial tutorial = Game.Instance != null ? Game.Instance.m_Tutorial : null;
		if (tutorial != null && tutorial.m_CurrentTutorial == Tutorial.eTutorial.DRAG_DROP_SPELL)
		{
			tutorial.HideTutorial();
		}
	}

	void StopBlink()
	{
		for (int i = 0; i < m_Slots.Length; i++)
		{
			m_Slots[i].StopBlink();
		}
	}

	public void ClosedSpell(SpellManager.eSpells spell)
	{
		StoreItem item = GetItem(spell);
		if (item != null)
		{
			item.UnPick();
		}
	}

	public void SelectSlot(int slot)
	{
		m_SelectedSlot = slot;
	}

	public void EnableScroll()
	{
		m_ScrollEnabled = true;
	}

	public void DisableScroll()
	{
		m_ScrollEnabled = false;
	}

	public void UnlockSequence(SpellManager.eSpells spell)
	{
		StoreItem item = GetItem(spell);
		if (item != null)
		{
			SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_SPELL_UNLOCKED_NOTIFICATION);
			item.UnlockAnimation();
		}
	}

	public void CloseClicked()
	{
		if (ScreenTransitionController.Instance.m_CurrentScreen != ScreenTransitionController.eScreen.WORK_SHOP)
		{
			return;
		}

		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);

		// Only outside a game does closing step back to the previous screen.
		if (Game.Instance == null)
		{
			ScreenTransitionController.Instance.ShowPreviousScreen();
		}

		EndTutorial();
		if (OnChangedSpellPick != null)
		{
			OnChangedSpellPick();
		}
	}

	StoreItem GetItem(SpellManager.eSpells spell)
	{
		for (int i = 0; i < m_Items.Length; i++)
		{
			if (m_Items[i].m_SpellType == spell)
			{
				return m_Items[i];
			}
		}
		return null;
	}

	WorkshopSpellSlot GetFreeSlot()
	{
		for (int i = 0; i < m_Slots.Length; i++)
		{
			// A selected free slot wins: with slot 2 selected and both 0 and 2 free, slot 2 is
			// used. The default -1 matches no slot.
			if (m_Slots[i].m_Slot == m_SelectedSlot && m_Slots[i].isFree())
			{
				return m_Slots[i];
			}
		}
		for (int i = 0; i < m_Slots.Length; i++)
		{
			if (m_Slots[i].isFree())
			{
				return m_Slots[i];
			}
		}
		return null;
	}
}
