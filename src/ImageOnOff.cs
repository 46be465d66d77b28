/*
 * Switches this object's Image on and off at a steady interval. Start picks the interval and the
 * initial state: random between the two ranges, or exactly the first range value and visible when
 * fixed. The interval is chosen once and reused for every toggle. Update counts time and flips the
 * state when the interval passes, and SetOnOff applies it, turning the image on with a short
 * flicker when m_Animate is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageOnOff : MonoBehaviour
{
    private Image m_Image;

    public float m_TimeRange1 = 2;
    public float m_TimeRange2 = 4;

    private float m_TimeChosen;

    private bool m_OnOff = false;

    private float m_Timer = 0f;

    public bool m_FixedTime = false;

    public bool m_Animate = true;

    void Start()
    {
        m_Image = GetComponent<Image>();

        if (m_FixedTime == false)
        {
            m_TimeChosen = Random.Range(m_TimeRange1, m_TimeRange2);
            // Integer Random.Range excludes the upper bound, so it picks from 0 to 9, and five of
            // those ten values are below 5. This gives a 50% chance of starting visible.
            m_OnOff = Random.Range(0, 10) < 5;
        }
        else
        {
            m_TimeChosen = m_TimeRange1;
            m_OnOff = true;
        }

        m_Image.enabled = m_OnOff;
    }

    void ToggleOnOff()
    {
        m_OnOff = !m_OnOff;
    }

    /// <summary>
    /// The flicker lasts 0.3 seconds: off for 0.1, then on and off twice for 0.05 each, ending
    /// visible.
    /// </summary>
    IEnumerator OnAnimation()
    {
        m_Image.enabled = false;
        yield return new WaitForSeconds(0.1f);

        m_Image.enabled = true;
        yield return new WaitForSeconds(0.05f);

        m_Image.enabled = false;
        yield return new WaitForSeconds(0.05f);

        m_Image.enabled = true;
        yield return new WaitForSeconds(0.05f);

        m_Image.enabled = false;
        yield return new WaitForSeconds(0.05f);

        m_Image.enabled = true;
    }

    void SetOnOff()
    {
        if(m_Animate)
        {
            if (m_OnOff)
            {
                StartCoroutine(OnAnimation());
            }
            else
            {
                m_Image.enabled = m_OnOff;
            }
        }
        else
        {
            m_Image.enabled = m_OnOff;
        }
    }

    public void AlphaChange(float alpha)
    {
        Color color = m_Image.color;
        color.a = alpha;
        m_Image.color = color;
    }

    void Update()
    {
        m_Timer += Time.deltaTime;

        if (m_Timer > m_TimeChosen)
        {
            m_Timer = 0f;

            ToggleOnOff();
            SetOnOff();
        }
	}
}
