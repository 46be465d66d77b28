/*
 * StartIntro runs a timed sequence. After 0.3 s the title blends to white over 2 s. Then the
 * title, background and gradient fade to transparent white over 1 s, and the intro object turns
 * itself off about 3.3 s after the start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class PatrioticIntro : MonoBehaviour
{
	public ColorBlender	m_BG;
	public ColorBlender	m_Title;
	public ColorBlender m_Gradient;

	// Use this for initialization
	void Start () {
		
	}

	public void StartIntro()
	{
		StartCoroutine(Intro());
	}

	IEnumerator Intro()
	{
		yield return new WaitForSeconds(0.3f);
		m_Title.ColorBlend(Color.white, 2f);
		yield return new WaitForSeconds(2f);

		Color endColor = Color.white;
		endColor.a = 0f;
		m_Title.ColorBlend(endColor, 1f);
		m_BG.ColorBlend(endColor, 1f);
		m_Gradient.ColorBlend(endColor, 1f);

		yield return new WaitForSeconds(1f);

		// Deactivation waits until the 1 s fade has finished, so the blends are not cut off.
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
