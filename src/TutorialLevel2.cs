/*
 * Teaches firing. Activation shows the fire button and the message, then polls the gun's m_FireOk
 * every 0.5 s. Once it is set, the message fades and the level completes 1 s later.
 */
using UnityEngine;
using System.Collections;

public class TutorialLevel2 : TutorialLevel
{
	public GameObject m_FireButton;
	public GunConnector m_GunConnector;

	// Use this for initialization
	private void Start()
	{
		if (m_MessageBox != null)
		{
			m_MessageBox.Hide();
		}

		m_FireButton.SetActive(false);
	}

	public override void Activate()
	{
		base.Activate();

		m_FireButton.SetActive(true);

		StartCoroutine(Action());
	}

	private IEnumerator Action()
	{
		if (m_MessageBox != null)
		{
			m_MessageBox.FadeIn(1f);
		}

		while (m_GunConnector.m_FireOk == false)
		{
			yield return new WaitForSeconds(0.5f);
		}

		m_MessageBox.FadeOut(1f);

		yield return new WaitForSeconds(1f);

		Complete();
	}
}
