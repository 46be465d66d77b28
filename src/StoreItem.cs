/*
 * Shows one spell in a scrolling workshop strip. It reads and writes unlock flags in PlayerPrefs
 * keyed by the spell enum, tints its icon by unlock state, and passes clicks to CraftingLab. Each
 * item links to neighbours through m_PrevItem and m_NextItem. A repeating position check moves an
 * item that has scrolled far off one side so it sits next to its neighbour, which lets a short row
 * appear endless. Pick and UnPick toggle the button and return the icon, and BuyItem raises the
 * static OnStoreItemClicked event for any listener.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class StoreItem : MonoBehaviour
{
	public delegate void OnClick(SpellManager.eSpells spell);
	public static event OnClick OnStoreItemClicked;
	public bool m_Picked = false;
	public StoreItem m_PrevItem = null;
	public StoreItem m_NextItem = null;
	public SpellManager.eSpells m_SpellType = SpellManager.eSpells.SPELL_CHAKRA;
	public UnityEngine.UI.Button m_Button = null;
	public Transform m_SpellIcon = null;
	public Image m_LockIcon = null;
	public Image m_SpellIconImage = null;
	public bool m_Unlocked = false;
	public Sprite m_UnlockSprite = null;
	public bool isPicked { get { return m_Picked; } }
	public void UnlockAnimation()
	{
		CancelInvoke("UnlockSprite");
		// UnlockSprite runs six seconds later. Cancelling first keeps repeated calls from stacking
		// into several unlocks.
		Invoke("UnlockSprite", 6f);
	}
	public void UnlockSprite()
	{
		m_LockIcon.sprite = m_UnlockSprite;
		m_LockIcon.DOKill ();
		// The lock icon holds for three seconds, then fades out over three. DOKill first drops any
		// earlier tween on it.
		m_LockIcon.DOFade (0f, 3f).SetDelay(3f);
		UnlockSpell();
	}
	RectTransform m_ParentRectTransform;
	RectTransform m_OurRectTransform;
	void Start()
	{
		m_ParentRectTransform = transform.parent.GetComponent<RectTransform> ();
		m_OurRectTransform = GetComponent<RectTransform> ();
		CancelInvoke ("PositionUpdate");
		InvokeRepeating ("PositionUpdate", 0f, 0.2f);
	}
	void SpellIconReturn()
	{
		m_SpellIcon.transform.parent = transform;
		m_SpellIcon.gameObject.SetActive (true);
		m_SpellIcon.DOLocalMove (Vector3.zero, 0.4f).SetEase (Ease.OutBounce);
	}
	public void UnlockSpell()
	{
		PlayerPrefs.SetInt (m_SpellType+"_UNLOCKED", 1);
		PlayerPrefs.Save ();
	}
	public void  InitWorkShopItem(bool unlock=false)
	{
		m_Unlocked = PlayerPrefs.GetInt (m_SpellType+"_UNLOCKED", 0)==1;
		// This second flag records whether the workshop unlock sequence has already played, which
		// is separate from whether the spell itself is unlocked.
		bool unlocked = PlayerPrefs.GetInt (m_SpellType+"_WORKSHOP_UNLOCKED", 0)==1;
		if (unlock) {
			m_Unlocked = true;
			unlocked = true;
		}
		// The unlock sequence plays only once: when the spell is unlocked but the workshop flag is
		// still 0. The flag is saved before the sequence starts. Passing unlock=true sets both
		// locals, so that path skips the sequence.
		if (m_Unlocked && !unlocked && CraftingLab.Instance != null) {
			PlayerPrefs.SetInt (m_SpellType + "_WORKSHOP_UNLOCKED", 1);
			PlayerPrefs.Save ();
			CraftingLab.Instance.UnlockSequence (m_SpellType);
		}
		m_LockIcon.gameObject.SetActive (!m_Unlocked);
		if (m_Unlocked) {
			m_SpellIconImage.DOKill ();
			m_SpellIconImage.DOColor (Color.white, 0.5f);
		} else {
			m_SpellIconImage.DOKill ();
			m_SpellIconImage.DOColor (new Color (0.3f, 0.3f, 0.3f), 0.5f);
		}
	}
	public void Clicked()
	{
		if(m_Picked)
		{
			return;
		}
		CraftingLab.Instance.Clicked (m_SpellType);
	}
	public void Pick()
	{
		if(m_Picked)
		{
			return;
		}
		m_Picked=true;
		m_Button.interactable = false;
	}
	public void UnPick()
	{
		m_Button.interactable = true;
		
		m_Picked = false;
		SpellIconReturn ();
	}
	public void BuyItem()
	{
		if(OnStoreItemClicked!=null)
		OnStoreItemClicked (m_SpellType);
		Pressed ();
	}
	
	public void Pressed()
	{
	}
	
	
	//animations
	public void StopAnimation()
	{
	}
	
	void PositionUpdate()
	{
		Vector2 worldPosition = m_ParentRectTransform.anchoredPosition + m_OurRectTransform.anchoredPosition;
		// Past ±1500 the item jumps to 300 units beyond a neighbour. For example, at x = -1600 it
		// moves to m_NextItem's local x + 300. Both neighbour links must be assigned.
		if (worldPosition.x < -1500f) {
			Vector3 newpos = m_NextItem.transform.localPosition;
			newpos.x = newpos.x + 300f;
			transform.localPosition = newpos;
		}
		if (worldPosition.x > 1500f) {
			Vector3 newpos = m_PrevItem.transform.localPosition;
			newpos.x = newpos.x - 300f;
			transform.localPosition = newpos;
		}
	}
}
