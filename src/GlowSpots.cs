/*
 * Shows m_Image briefly. Each Glow call enables it and restarts a 0.1 second timer that hides it
 * again.
 */
using UnityEngine;

public class GlowSpots : MonoBehaviour {

	public SpriteRenderer m_Image;

	
	//***************************************************************************
	void Start () {
		SwitchOffGlow();
	}

	//***************************************************************************
	public void Glow()
	{
		m_Image.enabled = true;
		// Cancelling first lets repeated glows extend the flash.
		CancelInvoke("SwitchOffGlow");
		Invoke("SwitchOffGlow", 0.1f);
	}

	//***************************************************************************
	public void SwitchOffGlow()
	{
		m_Image.enabled = false;
	}


}
