/*
 * Turns the sibling SpriteRenderer on and off forever at one interval, chosen at Start either at
 * random between the two ranges or fixed to m_TimeRange1. Each interval the Blinker coroutine
 * flips the state. When m_Animate is set, turning on plays a short flicker instead of a plain
 * switch.
 */
using UnityEngine;
using System.Collections;

public class SpriteRendererOnOff : MonoBehaviour
{

	SpriteRenderer m_SpriteRenderer;

	public float m_TimeRange1 = 2.0F;
	public float m_TimeRange2 = 4.0F;

	public bool m_Animate = true;

	float m_TimeChosen;

	bool m_OnOff;

	public bool m_FixedTime = false;
	// Use this for initialization
	void Start()
	{
		m_SpriteRenderer = GetComponent<SpriteRenderer>();

		if(!m_FixedTime)
		{
			m_TimeChosen = Random.Range(m_TimeRange1, m_TimeRange2);
			// The integer Range excludes 10, so values 0 to 4 out of 0 to 9 give an even chance of
			// starting visible.
			m_OnOff = Random.Range(0, 10) < 5;
		}
		else
		{
			m_TimeChosen = m_TimeRange1;
			m_OnOff = true;
		}

		m_SpriteRenderer.enabled = m_OnOff;

		StopCoroutine("Blinker");
		StartCoroutine("Blinker");

	}

	void ToggleOnOff()
	{
		m_OnOff = !m_OnOff;
	}


	/// <summary>
	/// Flickers off and on three times over 0.3 seconds and ends visible.
	/// </summary>
	IEnumerator OnAnimation()
	{
		m_SpriteRenderer.enabled = false;
		yield return new WaitForSeconds(0.1F);
		m_SpriteRenderer.enabled = true;
		yield return new WaitForSeconds(0.05F);
		m_SpriteRenderer.enabled = false;
		yield return new WaitForSeconds(0.05F);
		m_SpriteRenderer.enabled = true;
		yield return new WaitForSeconds(0.05F);
		m_SpriteRenderer.enabled = false;
		yield return new WaitForSeconds(0.05F);
		m_SpriteRenderer.enabled = true;
	}

	void SetOnOff()
	{
		if(m_Animate)
		{
			if(m_OnOff)
			{
				StartCoroutine(OnAnimation());
			}
			else
			{
				m_SpriteRenderer.enabled = m_OnOff;
			}
		}
		else
		{
			m_SpriteRenderer.enabled = m_OnOff;
		}


	}

	public void AlphaChange(float alpha)
	{
		Color color = m_SpriteRenderer.color;
		color.a = alpha;
		m_SpriteRenderer.color = color;
	}

	IEnumerator Blinker()
	{
		while (true)
		{
			yield return new WaitForSeconds(m_TimeChosen);
			ToggleOnOff();
			SetOnOff();
		}
	}
}
