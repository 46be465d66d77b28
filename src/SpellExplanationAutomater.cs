/*
 * At start, only reads the saved CHAKRA_SLOT preference, defaulting to 0, and logs it.
 */
using UnityEngine;

public class SpellExplanationAutomater : MonoBehaviour
{
	public GameObject m_ArrowBase;
	// Use this for initialization
	void Start()
	{
		int savedSlot = PlayerPrefs.GetInt("CHAKRA_SLOT", 0);
		print("Saved Slot " + savedSlot);
	}

	void OnDisable()
	{
	}
}
